/*
 * Lays out and paints an NLNavigationList as a list bar. Groups are stacked top to bottom; only
 * the selected group opens to show its items under its caption, and every other group collapses to
 * its caption bar. UpdateBarInfo sizes the open area from the client height the captions leave
 * over. RecalculateLayout places captions, client rectangles and items using that height and
 * reports no scroll range. DrawGroup paints one caption in its current interaction state and then
 * the group's items, and DrawArrowButtons adds scroll markers for groups that need them.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib {
    using System;
    using System.Windows.Forms;

    public class NLListBarRenderer : NLNavigationListBaseRenderer {
        internal NLListBarRenderer(NLNavigationList Owner) : base(Owner) {

        }

        internal override void UpdateBarInfo() {
            NLNavigationList myNavigationList = POwnerNLNavigationList;
            if (myNavigationList != null) {
                // The open group gets whatever height the shown captions leave, with a floor of
                // 40. For example, a 300-pixel client with 4 shown groups and 25-pixel captions
                // gives 300 - 100 = 200. With 13 such groups the captions take 325 pixels, the
                // result is negative, and the height becomes 40.
                myNavigationList.SelectedGroupHeight = Math.Max(40, myNavigationList.ClientRectangle.Height - GetShownGroupCount() * myNavigationList.GroupStyle.CaptionHeight);
            }
        }

        internal override void RecalculateLayout() {
            NLNavigationList myNavigationList = POwnerNLNavigationList;
            if (myNavigationList != null) {
                NLNavigationListGroupCollection myGroups = myNavigationList.Groups;
                if (myGroups != null) {
                    // This is the running top edge. Each group starts where the previous group's
                    // Bounds ended, so a collapsed or hidden group pulls everything below it
                    // upward.
                    int myY = 0;
                    NLNavigationListGroup CurrentGroup;
                    System.Collections.IEnumerator myEnum = myGroups.GetEnumerator();
                    while (myEnum.MoveNext()) {
                        CurrentGroup = (NLNavigationListGroup)myEnum.Current;
                        //a hidden group takes no room
                        int myCaptionHeight = (CurrentGroup.Visible || myNavigationList.DesignMode) ? myNavigationList.GroupStyle.CaptionHeight : 0;
                        CurrentGroup.CaptionRectangle = new System.Drawing.Rectangle(0, myY, myNavigationList.ClientSize.Width, myCaptionHeight);
                        int myLastItemBottom = 0;
                        //recalculate Item Rectangle
                        if (OwnerListBar.SelectedIndexGroup == CurrentGroup.OwnerCollection.IndexOf(CurrentGroup) && myCaptionHeight > 0) {
                            CurrentGroup.ClientRectangle = new System.Drawing.Rectangle(0, CurrentGroup.CaptionRectangle.Bottom, CurrentGroup.CaptionRectangle.Width, OwnerListBar.SelectedGroupHeight);
                            //the items start at the top of the client area, moved up by the group's scroll offset
                            myLastItemBottom = LayoutItems(CurrentGroup, 0, CurrentGroup.CaptionRectangle.Bottom - CurrentGroup.DisplayRectangle.Y, OwnerListBar.ClientSize.Width);
                            CurrentGroup.Bounds = new System.Drawing.Rectangle(0, CurrentGroup.CaptionRectangle.Top, CurrentGroup.CaptionRectangle.Width, CurrentGroup.CaptionRectangle.Height + CurrentGroup.ClientRectangle.Height);
                            CurrentGroup.ItemsHeight = myLastItemBottom;
                            CurrentGroup.UpdateWhenResizing();
                        } else {
                            // A collapsed group occupies only its caption. Its zero-height client
                            // rectangle sits at the caption's bottom edge, so the group still has
                            // a defined client position.
                            CurrentGroup.Bounds = CurrentGroup.CaptionRectangle;
                            CurrentGroup.ClientRectangle = new System.Drawing.Rectangle(0, CurrentGroup.Bounds.Bottom, CurrentGroup.Bounds.Width, 0);
                        }
                        // Example: with 25-pixel captions and the second of four groups open at
                        // 200, the group tops are 0, 25, 250 and 275.
                        myY += CurrentGroup.Bounds.Height;
                    }
                    //no scroll bar in this mode
                    OwnerListBar.UpdateScrollInformation(0);
                }
            }
        }

        internal override void DrawGroup(System.Drawing.Graphics MyGraphics, NLNavigationListGroup group) {
            NLNavigationList myOwner = OwnerListBar;
            if (myOwner != null) {
                Draterio.Windows.Forms.v1.Common.ControlStates myControlState;
                // The priority is pressed, then hover, then selected. A selected caption under the
                // mouse therefore draws as hover and returns to the selected look once the mouse
                // leaves.
                if (myOwner.MouseDownGroup == group) {
                    myControlState = Draterio.Windows.Forms.v1.Common.ControlStates.Pressed;
                } else if (myOwner.MouseMoveGroup == group) {
                    myControlState = Draterio.Windows.Forms.v1.Common.ControlStates.Hover;
                } else if (myOwner.SelectedIndexGroup == group.GroupTagInfo.Index) {
                    myControlState = Draterio.Windows.Forms.v1.Common.ControlStates.Selected;
                } else {
                    myControlState = Common.ControlStates.Normal;
                }

                // The caption's background, border, text and image styles are cloned, and the
                // clone's image is set to the group's own image. The state overrides below are
                // applied to these clones, not to GroupStyle's objects, and the clones and the
                // border path are disposed after painting.
                Draterio.Windows.Forms.v1.Common.PaintStyle myCaptionBackgroundStyle = (Draterio.Windows.Forms.v1.Common.PaintStyle)myOwner.GroupStyle.CaptionBackgroundStyle.Clone();
                Draterio.Windows.Forms.v1.Common.BorderStyle myBorderStyle = (Draterio.Windows.Forms.v1.Common.BorderStyle)myOwner.GroupStyle.CaptionBorderStyle.Clone();
                Draterio.Windows.Forms.v1.Common.TextStyle myCaptionTextStyle = (Draterio.Windows.Forms.v1.Common.TextStyle)myOwner.GroupStyle.CaptionTextStyle.Clone();
                Draterio.Windows.Forms.v1.Common.ForegroundImageStyle myCaptionImageStyle = (Draterio.Windows.Forms.v1.Common.ForegroundImageStyle)myOwner.GroupStyle.CaptionImageStyle.Clone();
                myCaptionImageStyle.Image = group.Image;

                //get controlstype items
                switch (myControlState) {
                    case Draterio.Windows.Forms.v1.Common.ControlStates.Hover:
                        myOwner.GroupStyle.StateStyles.HoverStyle.UpdateBorderStyle(myBorderStyle);
                        myOwner.GroupStyle.StateStyles.HoverStyle.UpdateCaptionTextStyle(myCaptionTextStyle);
                        myOwner.GroupStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(myCaptionImageStyle);
                        myOwner.GroupStyle.StateStyles.HoverStyle.UpdatePaintStyle(myCaptionBackgroundStyle);
                        break;
                    case Draterio.Windows.Forms.v1.Common.ControlStates.Selected:
                        myOwner.GroupStyle.StateStyles.SelectedStyle.UpdateBorderStyle(myBorderStyle);
                        myOwner.GroupStyle.StateStyles.SelectedStyle.UpdateCaptionTextStyle(myCaptionTextStyle);
                        myOwner.GroupStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(myCaptionImageStyle);
                        myOwner.GroupStyle.StateStyles.SelectedStyle.UpdatePaintStyle(myCaptionBackgroundStyle);
                        break;
                    case Draterio.Windows.Forms.v1.Common.ControlStates.Pressed:
                        myOwner.GroupStyle.StateStyles.PressedStyle.UpdateBorderStyle(myBorderStyle);
                        myOwner.GroupStyle.StateStyles.PressedStyle.UpdateCaptionTextStyle(myCaptionTextStyle);
                        myOwner.GroupStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(myCaptionImageStyle);
                        myOwner.GroupStyle.StateStyles.PressedStyle.UpdatePaintStyle(myCaptionBackgroundStyle);
                        break;
                    case Draterio.Windows.Forms.v1.Common.ControlStates.Normal:
                        break;
                    default:
                        break;
                }

                System.Drawing.Rectangle myCaptionRectangle = group.CaptionRectangle;
                // For tube borders on a caption below the top edge, the rectangle grows one pixel
                // upward and overlaps the bottom row of the group above. The first caption, at Top
                // 0, is left unchanged.
                if (myCaptionRectangle.Top > 0) {
                    if (myBorderStyle.BorderType == Draterio.Windows.Forms.v1.Common.BorderTypes.Tube 
                        || myBorderStyle.BorderType == Draterio.Windows.Forms.v1.Common.BorderTypes.TopHeavyTube 
                        || myBorderStyle.BorderType == Draterio.Windows.Forms.v1.Common.BorderTypes.BottomHeavyTube)  {

                        myCaptionRectangle.Y -= 1;
                        myCaptionRectangle.Height += 1;
                    } 
                }

                System.Drawing.Drawing2D.GraphicsPath myBorderPath = myBorderStyle.GetGraphicsPath(myCaptionRectangle);

                // Clipping to the border path keeps the background, text and image inside the
                // border's outline, for example inside rounded corners. The clip is reset before
                // the border itself is drawn.
                MyGraphics.SetClip(myBorderPath);
                if (myOwner.VisualStyle == Draterio.Windows.Forms.v1.Common.ControlVisualStyles.Office2007) {
                    // The last argument tells the painter whether the border is a plain rectangle.
                    myCaptionBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, myCaptionRectangle, myBorderPath, myOwner.GroupStyle.Office2007Scheme, Draterio.Windows.Forms.v1.Common.Office2007BackgroundItem.MenuGroupCaption, myControlState, myBorderStyle.BorderType == Draterio.Windows.Forms.v1.Common.BorderTypes.Rectangle);
                } else if (myOwner.VisualStyle == Draterio.Windows.Forms.v1.Common.ControlVisualStyles.Office2003) {
                    myCaptionBackgroundStyle.PaintOffice2003Path(MyGraphics, myCaptionRectangle, myBorderPath, myOwner.GroupStyle.Office2003Scheme, myControlState, myBorderStyle.BorderType == Draterio.Windows.Forms.v1.Common.BorderTypes.Rectangle);
                } else {
                    myCaptionBackgroundStyle.PaintPath(MyGraphics, myBorderPath, myCaptionRectangle, myBorderStyle.BorderType == Draterio.Windows.Forms.v1.Common.BorderTypes.Rectangle);
                }

                // Text and image positions are computed inside the border's inner rectangle,
                // honouring right-to-left and the image alignment. The text and image are then
                // painted into their separate rectangles.
                Draterio.Windows.Forms.v1.Common.RelationItemsRectangles myRectangles = myCaptionTextStyle.CalculateTextImageItemRectangle(MyGraphics, group.Caption, myCaptionImageStyle.RealImageSize, myBorderStyle.GetInnerRectangle(myCaptionRectangle), myOwner.RightToLeft, myCaptionImageStyle.ImageAlign);

                myCaptionTextStyle.PaintWithText(MyGraphics, myRectangles.TextRectangle, myOwner.RightToLeft, group.Caption);
                myCaptionImageStyle.Paint(MyGraphics, myRectangles.ImageRectangle, myOwner.RightToLeft);
                MyGraphics.ResetClip();

                //Paint border
                if (myOwner.VisualStyle == Draterio.Windows.Forms.v1.Common.ControlVisualStyles.Office2007) {
                    // The Office 2007 border is always painted in the Normal state, whatever state
                    // the caption is in.
                    myBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, myBorderPath, myOwner.GroupStyle.Office2007Scheme, Draterio.Windows.Forms.v1.Common.ControlStates.Normal);
                } else {
                    myBorderStyle.PaintWithGraphicsPath(MyGraphics, myBorderPath, null, myOwner.VisualStyle == Draterio.Windows.Forms.v1.Common.ControlVisualStyles.Office2003, Draterio.Windows.Forms.v1.Common.Office2003BorderColors.Default);
                }


                myCaptionBackgroundStyle.Dispose();
                myBorderStyle.Dispose();
                myBorderPath.Dispose();
                myCaptionImageStyle.Dispose();
                myCaptionTextStyle.Dispose();

                // Only groups whose container type is ItemList have their items drawn, into the
                // client rectangle RecalculateLayout assigned. For a collapsed group that
                // rectangle has zero height.
                if (group.ContainerType == NavigationListContainerTypes.ItemList) {
                    DrawClient(MyGraphics, group.ClientRectangle, group, OwnerListBar);
                }
            }
        }

        internal override void DrawArrowButtons(System.Drawing.Graphics graphic, NLNavigationListGroup group) {
            // Each arrow is drawn only when the group flags that it needs scrolling in that
            // direction.
            if (group.NeedUpScrolling) {
                DrawArrowButton(graphic, group.UpArrowRectangle, false);
            }
            if (group.NeedDownScrolling) {
                DrawArrowButton(graphic, group.DownArrowRectangle, true);
            }
        }

        private void DrawArrowButton(System.Drawing.Graphics graphic, System.Drawing.Rectangle rect, bool downDirection) {
            int myRectLeft = rect.Left;
            int myRectTop = rect.Top;
            // The triangle sits in the middle third of the rectangle. For a 30 x 30 rectangle at
            // the origin the thirds are 10, so the down arrow has its base from (10,10) to (20,10)
            // and its tip at (15,20). The up arrow is the same shape flipped, with its base at y
            // 20 and its tip at y 10.
            int myThirdHeight = rect.Height / 3;
            int myThirdWidth = rect.Width / 3;
            System.Drawing.Point[] myPoints = new System.Drawing.Point[3];
            if (downDirection) {
                myPoints[0] = new System.Drawing.Point(myRectLeft + myThirdWidth, myRectTop + myThirdHeight);
                myPoints[1] = new System.Drawing.Point(myRectLeft + 2 * myThirdWidth, myRectTop + myThirdHeight);
                myPoints[2] = new System.Drawing.Point(myRectLeft + myThirdWidth * 3 / 2, myRectTop + 2 * myThirdHeight);
            } else {
                myPoints[0] = new System.Drawing.Point(myRectLeft + myThirdWidth, myRectTop + 2 * myThirdHeight);
                myPoints[1] = new System.Drawing.Point(myRectLeft + 2 * myThirdWidth, myRectTop + 2 * myThirdHeight);
                myPoints[2] = new System.Drawing.Point(myRectLeft + myThirdWidth * 3 / 2, myRectTop + myThirdHeight);
            }

            // The rectangle is filled, then outlined, and the triangle is filled on top, all with
            // fixed stock brushes and pens rather than anything from the group style.
            graphic.FillRectangle(System.Drawing.Brushes.Aqua, rect);
            graphic.DrawRectangle(System.Drawing.Pens.Black, rect);
            graphic.FillPolygon(System.Drawing.Brushes.Black, myPoints);
        }

    
    }
}
