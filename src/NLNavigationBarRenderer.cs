/*
 * Lays out and paints a navigation-pane style group list. The open group's client area sits under
 * the title and the displayed group captions are stacked above a bottom panel, with a splitter
 * above that stack. UpdateBarInfo stores the open group's height in SelectedGroupHeight.
 * RecalculateLayout reads that value to size each group's client rectangle, places the captions
 * through RecalcLayout, and moves the splitter and the bottom panel's overflow. Both use
 * GetDisplayableCount to decide how many captions fit. The Draw methods paint each part from the
 * owner's GroupStyle, mostly branching between Office 2007, Office 2003 and plain painting.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;


namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents a renderer to use with ListBar control
    /// </summary>
    public class NLNavigationBarRenderer : NLNavigationListBaseRenderer
    {
        #region Constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="owner"></param>
        internal NLNavigationBarRenderer(NLNavigationList owner)
            : base(owner)
        { }

        #endregion

        #region UpdateRenderInfo

        /// <summary>
        /// Updates the renderer information 
        /// </summary>
        internal override void UpdateBarInfo()
        {
            // The client height, less every displayed caption and the title, splitter and
            // bottom-panel heights, becomes the open group's height. With no owner, the stored
            // height is left unchanged.
            NLNavigationList listBar = POwnerNLNavigationList;
            if (listBar == null)
                return;

            // Each optional part adds its fixed default height only when it exists, not its
            // current size.
            int captionHeight = 0;

            if (listBar.NavigationModeCaption != null)
                captionHeight = NavigationCaption.DEF_CAPTION_HEIGHT;

            int splitterHeight = 0;

            if (listBar.NavigationModeSplitter != null)
                splitterHeight = NavigationSplitter.DEF_SPLITTER_HEIGHT;

            int bottomPanelHeight = 0;

            if (listBar.NavigationModeBottomPanel != null)
                bottomPanelHeight = NavigationBottomPanel.DEF_BOTTOM_HEIGHT;

            int displayableGroupCount = GetDisplayableCount();
            // With a 400-pixel client area, three displayed captions of 32 and 60 pixels of title,
            // splitter and bottom panel, the open group gets 400 - (96 + 60) = 244. Math.Max stops
            // a too-short control from giving a negative height.
            listBar.SelectedGroupHeight = Math.Max(0, listBar.ClientRectangle.Height - (displayableGroupCount * listBar.GroupStyle.CaptionHeight +
                (captionHeight + splitterHeight + bottomPanelHeight)));
        }

        #endregion

        #region RecalculateLayout

        /// <summary>
        /// Recalculates the position of groups
        /// </summary>
        internal override void RecalculateLayout()
        {
            // SelectedGroupHeight is read here but set only by UpdateBarInfo, so client rectangles
            // are only as current as the last UpdateBarInfo call.
            NLNavigationList listBar = POwnerNLNavigationList;
            if (listBar == null)
                return;

            NLNavigationListGroupCollection groups = listBar.Groups;
            if (groups == null)
                return;

            int groupsDisplayedCount = GetDisplayableCount();
            bool invalidate = false;

            // A change in the displayed count is stored and marks the control for a full repaint
            // at the end.
            if (groupsDisplayedCount != listBar.NavigationModeDisplayedGroupCount)
            {
                invalidate = true;
                // In design mode, the count is routed through UpdateLatestDisplayedGroupIndex
                // instead of being assigned directly.
                if (listBar.DesignMode)
                    listBar.UpdateLatestDisplayedGroupIndex(groupsDisplayedCount);
                else
                    listBar.NavigationModeDisplayedGroupCount = groupsDisplayedCount;
            }

            NLNavigationListGroup mygroup = null;
            // The index starts at -1 and stays -1 if no group is displayed, so the bottom panel
            // below then starts from group 0.
            POwnerNLNavigationList.NavigationModeLastDisplayedGroupIndex = -1;

            int visible_index = 0;

            for (int i = 0; i < POwnerNLNavigationList.Groups.Count; ++i)
            {
                // Client rectangles are assigned before the visibility check, so hidden groups
                // also get one.
                mygroup = groups[i];

                // Only the open group has a client area: under the title, unless the pane is collapsed
                if (mygroup.GroupTagInfo.Index == listBar.SelectedIndexGroup && !listBar.Collapsed)
                    mygroup.ClientRectangle = new Rectangle(0, NavigationCaption.DEF_CAPTION_HEIGHT, listBar.ClientRectangle.Width, listBar.SelectedGroupHeight);
                else
                    mygroup.ClientRectangle = new Rectangle(0, NavigationCaption.DEF_CAPTION_HEIGHT, listBar.ClientRectangle.Width, 0);

                // Hidden groups are skipped only outside design mode, matching the rule
                // GetVisibleGroupCount counts by.
                if (!mygroup.Visible && !POwnerNLNavigationList.DesignMode)
                    continue;

                // visible_index counts only groups that passed the check above, so hidden groups
                // take no caption slot. Only the first groupsDisplayedCount visible groups get a
                // caption position, and the last of them is recorded.
                if (visible_index < groupsDisplayedCount)
                {
                    POwnerNLNavigationList.NavigationModeLastDisplayedGroupIndex = mygroup.GroupTagInfo.Index;
                    mygroup.CanBeShown = true;
                    RecalcLayout(mygroup, visible_index, groupsDisplayedCount);
                }

                ++visible_index;

            } // for

            // The bottom panel is told where the overflow starts (one past the last displayed
            // group) and how many visible groups did not fit. For example, 7 visible groups with 4
            // displayed gives 3.
            if (POwnerNLNavigationList.NavigationModeBottomPanel != null)
                POwnerNLNavigationList.NavigationModeBottomPanel.ReDisplayBottomGroups(POwnerNLNavigationList.NavigationModeLastDisplayedGroupIndex + 1, GetVisibleGroupCount() - groupsDisplayedCount);

            if (listBar.NavigationModeSplitter != null)
            {
                // The splitter sits directly above the caption stack and the bottom panel. With
                // Height 400, three captions of 32 and a bottom panel of B, its top is 400 - (96 +
                // B + splitter height).
                int heightSplitter = groupsDisplayedCount * listBar.GroupStyle.CaptionHeight;
                if (listBar.NavigationModeBottomPanel != null)
                    heightSplitter += NavigationBottomPanel.DEF_BOTTOM_HEIGHT;

                listBar.NavigationModeSplitter.Location = new Point(0, listBar.Height - (heightSplitter + NavigationSplitter.DEF_SPLITTER_HEIGHT));
            }

            // The open group's items fill its client area from the top, moved up by its scroll offset
            if (listBar.SelectedIndexGroup >= 0 && listBar.SelectedIndexGroup < groups.Count)
            {
                mygroup = groups[listBar.SelectedIndexGroup];
                if (mygroup.ContainerType == NavigationListContainerTypes.ItemList && !listBar.Collapsed)
                {
                    // Items are laid out from x 0. The start y is the client top minus
                    // DisplayRectangle.Y, so a scrolled group begins above its visible area.
                    LayoutItems(mygroup, 0, mygroup.ClientRectangle.Top - mygroup.DisplayRectangle.Y, mygroup.ClientRectangle.Width);
                    mygroup.UpdateWhenResizing();
                }
            }

            // Scroll state is refreshed after every layout, whether or not the displayed count
            // changed.
            listBar.UpdateScrollInformation(0);

            // The whole control is repainted here only when the number of displayed groups
            // changed.
            if (invalidate)
            {
                POwnerNLNavigationList.Invalidate();
            }
        }
        #endregion

        #region Group Drawing

        /// <summary>
        /// Draws a group
        /// </summary>
        /// <param name="MyGraphics"></param>
        /// <param name="group"></param>
        internal override void DrawGroup(Graphics MyGraphics, NLNavigationListGroup group)
        {
            // Paints one caption in its current state: background, then text and image, then
            // border. For ItemList groups, the client area is painted last.
            NLNavigationList listbar = this.OwnerListBar;
            if (listbar != null)
            {

                ControlStates controlState = ControlStates.None;

                // Pressed takes precedence over hover, and hover over selected, so a hovered open
                // group is drawn as hovered.
                if (listbar.MouseDownGroup == group)
                    controlState = ControlStates.Pressed;
                else if (listbar.MouseMoveGroup == group)
                    controlState = ControlStates.Hover;
                else
                    if (listbar.SelectedIndexGroup == group.GroupTagInfo.Index)
                        controlState = ControlStates.Selected;

                // Retrieve Group default styles
                PaintStyle paintStyle = (PaintStyle)listbar.GroupStyle.CaptionBackgroundStyle.Clone();
                // Every style is a clone, so the state overrides below change only this paint's
                // copies and never the shared GroupStyle. The copies are disposed after painting.
                BorderStyle borderStyle = (BorderStyle)listbar.GroupStyle.CaptionBorderStyle.Clone();
                TextStyle textStyle = (TextStyle)listbar.GroupStyle.CaptionTextStyle.Clone();
                ForegroundImageStyle imageStyle = (ForegroundImageStyle)listbar.GroupStyle.CaptionImageStyle.Clone();
                // The caption's image style always takes the group's own image, whatever the
                // shared style holds.
                imageStyle.Image = group.Image;

                // Retrieve Group styles according to state
                switch (controlState)
                {
                    // Each state copies its override onto all four cloned styles.
                    // ControlStates.None matches no case and keeps the defaults.
                    case ControlStates.Hover:
                        listbar.GroupStyle.StateStyles.HoverStyle.UpdateBorderStyle(borderStyle);
                        listbar.GroupStyle.StateStyles.HoverStyle.UpdateCaptionTextStyle(textStyle);
                        listbar.GroupStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(imageStyle);
                        listbar.GroupStyle.StateStyles.HoverStyle.UpdatePaintStyle(paintStyle);
                        break;
                    case ControlStates.Selected:
                        listbar.GroupStyle.StateStyles.SelectedStyle.UpdateBorderStyle(borderStyle);
                        listbar.GroupStyle.StateStyles.SelectedStyle.UpdateCaptionTextStyle(textStyle);
                        listbar.GroupStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(imageStyle);
                        listbar.GroupStyle.StateStyles.SelectedStyle.UpdatePaintStyle(paintStyle);
                        break;
                    case ControlStates.Pressed:
                        listbar.GroupStyle.StateStyles.PressedStyle.UpdateBorderStyle(borderStyle);
                        listbar.GroupStyle.StateStyles.PressedStyle.UpdateCaptionTextStyle(textStyle);
                        listbar.GroupStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(imageStyle);
                        listbar.GroupStyle.StateStyles.PressedStyle.UpdatePaintStyle(paintStyle);
                        break;
                }

                // Rectangle is a struct, so the adjustment below changes this local copy and not
                // the group's CaptionRectangle.
                Rectangle captionRect = group.CaptionRectangle;

                // Fix Border Thickness background problem
                if (captionRect.Top > 0)
                {
                    // For these border types, the caption grows one pixel upward, so its top edge
                    // overlaps the last row of whatever is painted above. A caption already at the
                    // top is left as is.
                    switch (borderStyle.BorderType)
                    {
                        case BorderTypes.Single:
                        case BorderTypes.FixedSingle:
                        case BorderTypes.Sunken:
                            captionRect.Y -= 1;
                            captionRect.Height += 1;
                            break;
                    }
                }

                // The same path shapes both the background and the border, so both follow the
                // border style's outline.
                GraphicsPath graphicsPath = borderStyle.GetGraphicsPath(captionRect); 

                // The sunken flag is passed to every painting branch so a sunken border type
                // changes the background too.
                if (listbar.VisualStyle == ControlVisualStyles.Office2007)
                {
                    paintStyle.PaintOffice2007BackgroundPath(MyGraphics, captionRect, graphicsPath, listbar.GroupStyle.Office2007Scheme, Office2007BackgroundItem.Button, controlState, borderStyle.BorderType == BorderTypes.Sunken);
                }
                else if (listbar.VisualStyle == ControlVisualStyles.Office2003)
                {
                    paintStyle.PaintOffice2003Path(MyGraphics, captionRect, graphicsPath, listbar.GroupStyle.Office2003Scheme, controlState, borderStyle.BorderType == BorderTypes.Sunken);
                }
                else
                {
                    paintStyle.PaintPath(MyGraphics, graphicsPath, captionRect, borderStyle.BorderType == BorderTypes.Sunken);
                }

                // Text is laid out next to the image only for a normally displayed caption in an
                // expanded pane. Otherwise only the image is painted, inside the full caption
                // rectangle.
                if (group.IsDisplayedNormally && !listbar.Collapsed)
                {
                    RelationItemsRectangles rectangles = textStyle.CalculateTextImageItemRectangle(MyGraphics, group.Caption, imageStyle.RealImageSize, borderStyle.GetInnerRectangle(captionRect), listbar.RightToLeft, imageStyle.ImageAlign);
                    textStyle.PaintWithText(MyGraphics, rectangles.TextRectangle, listbar.RightToLeft, group.Caption);
                    imageStyle.Paint(MyGraphics, rectangles.ImageRectangle, listbar.RightToLeft);
                }
                else
                {
                    imageStyle.Paint(MyGraphics, captionRect, listbar.RightToLeft);
                }

                // Borders are drawn only for normally displayed captions. In Office 2003 the plain
                // painter is told to use the Office 2003 border colours.
                if (group.IsDisplayedNormally)
                {
                    // Paint border
                    if (listbar.VisualStyle == ControlVisualStyles.Office2007)
                    {
                        borderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, graphicsPath, listbar.GroupStyle.Office2007Scheme, ControlStates.None);
                    }
                    else
                    {
                        borderStyle.PaintWithGraphicsPath(MyGraphics, graphicsPath, null, listbar.VisualStyle == ControlVisualStyles.Office2003, Office2003BorderColors.Normal);
                    }
                }

                // The clones and the path were created in this call and are released before the
                // client area is painted.
                paintStyle.Dispose();
                borderStyle.Dispose();
                graphicsPath.Dispose();
                imageStyle.Dispose();
                textStyle.Dispose();

                // Only ItemList groups have their client area painted by DrawClient. Other
                // container types are left to paint themselves.
                if (group.ContainerType == NavigationListContainerTypes.ItemList)
                {
                    DrawClient(MyGraphics, group.ClientRectangle, group, this.OwnerListBar);
                }

            } // if (listbar != null)
        }

        /// <summary>
        /// Draws arrow buttons of a group
        /// </summary>
        /// <param name="graphic">graphic surface</param>
        /// <param name="group">group</param>
		internal override void DrawArrowButtons(Graphics graphic, NLNavigationListGroup group)
		{
			// An arrow appears only when the group's content overflows in that direction, so an
			// unscrolled group shows no up arrow.
			if (group.NeedUpScrolling)
			{
				DrawArrowButton(graphic, group.UpArrowRectangle, false);
			}

			if (group.NeedDownScrolling)
			{
				DrawArrowButton(graphic, group.DownArrowRectangle, true);
			}
		}

        /// <summary>
        /// Recalculate the size and position of a group
        /// </summary>
        /// <param name="group">group</param>
        /// <param name="index">visible group index</param>
        /// <param name="groupsDisplayedCount">number of displayed groups</param>
        private void RecalcLayout(NLNavigationListGroup group, int index, int groupsDisplayedCount)
        {
            // Places one displayed caption by its slot in the stack. Slots past
            // groupsDisplayedCount are ignored.
            if (POwnerNLNavigationList == null)
                return;

            if (index >= groupsDisplayedCount)
                return;

            int captionHeight = POwnerNLNavigationList.GroupStyle.CaptionHeight;
            int selectedHeight = POwnerNLNavigationList.SelectedGroupHeight;
            int listBarWidth = POwnerNLNavigationList.ClientRectangle.Width;

            // The displayed captions stand one on another above the bottom panel, the first under the splitter
            int bottom = POwnerNLNavigationList.Height - NavigationBottomPanel.DEF_BOTTOM_HEIGHT - captionHeight * (groupsDisplayedCount - 1 - index);
            // Slots count up from the top of the stack, and the last slot ends at the bottom
            // panel. With Height 400, caption 32, three displayed and bottom height B, slot 0
            // spans 400-B-96 to 400-B-64 and slot 2 spans 400-B-32 to 400-B.
            int top = bottom - captionHeight;
            group.CaptionRectangle = new Rectangle(0, top, listBarWidth, captionHeight);
            // A group's bounds cover only its caption. Its client area is a separate rectangle set
            // in RecalculateLayout.
            group.Bounds = group.CaptionRectangle;
		}

        private int GetDisplayableCount()
        {
            // Returns how many captions to stack. The count is worked out from the height or the
            // splitter position, or the stored count is reused while recalculation is blocked. The
            // result is then capped by the group counts.
            NLNavigationList listbar = POwnerNLNavigationList;

            int displayableGroupCount = 0;

            if (listbar != null)
            {
                // A count not yet set (-1) is worked out from the height
                if (!listbar.IsRecalcBlocked || listbar.NavigationModeDisplayedGroupCount < 0)
                {
                    // While the splitter is dragged, the count follows the mouse instead of the
                    // control height.
                    if (listbar.NavigationModeIsSplittering)
                    {
                        // The splitter (its middle under the mouse) snaps to the caption edge nearest the mouse
                        int ypos = listbar.NavigationModeSplitterMouseY + NavigationSplitter.DEF_SPLITTER_HEIGHT / 2;
                        // Adding half a caption height rounds to the nearest caption. With
                        // captions of 32, a gap of 80 between the splitter middle and the bottom
                        // panel gives (80 + 16) / 32 = 3, and 70 gives 86 / 32 = 2.
                        displayableGroupCount = (listbar.Height - NavigationBottomPanel.DEF_BOTTOM_HEIGHT - ypos + listbar.GroupStyle.CaptionHeight / 2) / listbar.GroupStyle.CaptionHeight;
                    }
                    else
                    {
                        // With Height 400 and captions of 32, this gives (400 - 68) / 32 = 10,
                        // before the caps below.
                        displayableGroupCount = (listbar.Height - (68)) / listbar.GroupStyle.CaptionHeight;
                    }

                    // Negative results from a splitter dragged below the panel become 0, and the
                    // count never exceeds the number of groups.
                    displayableGroupCount = (displayableGroupCount <= 0) ? 0 : displayableGroupCount;
                    displayableGroupCount = (displayableGroupCount > listbar.Groups.Count) ? listbar.Groups.Count : displayableGroupCount;
                }
                else
                {
                    // A blocked recalculation keeps the stored count, so layout stays fixed until
                    // it is unblocked.
                    displayableGroupCount = listbar.NavigationModeDisplayedGroupCount;
                }

                // The count is then capped by the visible group count and by
                // NavigationPaneModeMaxGroupsAllowed, and floored at 0.
                int visibleGroupCount = GetVisibleGroupCount();

                displayableGroupCount = (displayableGroupCount > visibleGroupCount) ? visibleGroupCount : displayableGroupCount;
                // The open group keeps at least 40 pixels
                displayableGroupCount = Math.Max(0, Math.Min(displayableGroupCount, listbar.NavigationPaneModeMaxGroupsAllowed));

            }
            return displayableGroupCount;
        }

        internal int GetVisibleGroupCount()
        {
            // Counts every group in design mode and only visible groups otherwise, so hidden
            // groups still take part while the control is being designed. The result is 0 with no
            // owner.
            int count = 0;

            if (POwnerNLNavigationList != null) 
            {
                foreach (NLNavigationListGroup group in POwnerNLNavigationList.Groups)
                {
                    if (group.Visible || POwnerNLNavigationList.DesignMode)
                        ++count;
                }
            }

            return count;
        }


        /// <summary>
        /// Draws an arrow button
        /// </summary>
        /// <param name="graphic">graphic surface</param>
        /// <param name="rect">rectangle</param>
        /// <param name="downDirection">arrow direction</param>
        private void DrawArrowButton(Graphics graphic, Rectangle rect, bool downDirection)
        {
            // The triangle spans the middle third of the rectangle. For a 30x30 button at (0,0),
            // the down arrow is (10,10), (20,10), (15,20), and the up arrow mirrors it with its
            // point at y 10.
            int left = rect.Left;
            int top = rect.Top;
            int thirdHeight = rect.Height / 3;
            int thirdWidth = rect.Width / 3;
            Point[] points = new Point[3];
            if (downDirection)
            {
                points[0] = new Point(left + thirdWidth, top + thirdHeight);
                points[1] = new Point(left + 2 * thirdWidth, top + thirdHeight);
                points[2] = new Point(left + (thirdWidth * 3 / 2), top + 2 * thirdHeight);
            }
            else
            {
                points[0] = new Point(left + thirdWidth, top + 2 * thirdHeight);
                points[1] = new Point(left + 2 * thirdWidth, top + 2 * thirdHeight);
                points[2] = new Point(left + (thirdWidth * 3 / 2), top + thirdHeight);
            }
            // The fill comes first, then the outline and the triangle, so both stay visible over
            // the fill.
            graphic.FillRectangle(Brushes.Aqua, rect);
            graphic.DrawRectangle(Pens.Black, rect);
            graphic.FillPolygon(Brushes.Black, points);
        }

        #endregion

        #region Header Rectangle, CollapseButtonRect, CaptionImage

        /// <summary>
        /// Draws the title with all its components
        /// </summary>
        /// <param name="MyGraphics"></param>
        /// <param name="navigationCaption"></param>
        internal void DrawTitleBar(Graphics MyGraphics, NavigationCaption navigationCaption)
        {

            // Paints the pane title: background and border, the caption text when expanded, and a
            // collapse button with a double chevron.
            Rectangle Bounds = navigationCaption.Bounds;

            if (POwnerNLNavigationList != null)
            {
                // The outline comes from the caption border style, while the fill and border
                // colours come from the title styles. The caption border type also decides the
                // sunken flag.
                GraphicsPath graphicsPath = POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.GetGraphicsPath(Bounds);

                if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
                {
                    POwnerNLNavigationList.GroupStyle.TitleBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, Bounds, graphicsPath, POwnerNLNavigationList.GroupStyle.TitleOffice2007Scheme, Office2007BackgroundItem.Button,
                            ControlStates.None, POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType == BorderTypes.Sunken);
                }
                else if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003)
                {
                    POwnerNLNavigationList.GroupStyle.TitleBackgroundStyle.PaintOffice2003Path(MyGraphics, Bounds, graphicsPath, POwnerNLNavigationList.GroupStyle.TitleOffice2003Scheme,
                            ControlStates.None, POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType == BorderTypes.Sunken);
                }
                else
                {
                    POwnerNLNavigationList.GroupStyle.TitleBackgroundStyle.PaintPath(MyGraphics, graphicsPath, Bounds, POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType == BorderTypes.Sunken);
                }

                if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
                {
                    POwnerNLNavigationList.GroupStyle.TitleBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, graphicsPath, POwnerNLNavigationList.GroupStyle.TitleOffice2007Scheme, ControlStates.None);
                }
                else
                {
                    POwnerNLNavigationList.GroupStyle.TitleBorderStyle.PaintWithGraphicsPath(MyGraphics, graphicsPath, null, POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003, Office2003BorderColors.Normal);
                }

                // A collapsed pane is too narrow for the title text, so only the button is drawn.
                if (!POwnerNLNavigationList.Collapsed)
                {

                    String titleText = navigationCaption.Caption;

                    Rectangle newRectangle = POwnerNLNavigationList.GroupStyle.TitleBorderStyle.GetInnerRectangle(Bounds);
                    POwnerNLNavigationList.GroupStyle.TitleTextStyle.PaintWithText(MyGraphics, newRectangle, POwnerNLNavigationList.RightToLeft, titleText);
                }

                // Draw the collapse button
                graphicsPath.Dispose();

                // The button is drawn after the path is released, as a plain steel-blue square
                // that does not use the visual style.
                Brush b = new SolidBrush(Color.SteelBlue);
                Rectangle collapseButtonRect = navigationCaption.CollapseButtonRect;

                MyGraphics.FillRectangle(b, collapseButtonRect);
                b.Dispose();

                Pen pen = Pens.Black;
                int middleHeight = collapseButtonRect.Height / 2;

                // Collapsed shows two chevrons pointing right (offsets 4 to 7 and 8 to 11), and
                // expanded shows them pointing left.
                if (POwnerNLNavigationList.Collapsed)
                {
                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 4, collapseButtonRect.Top + 4), new Point(collapseButtonRect.Left + 7, collapseButtonRect.Top + middleHeight));
                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 4, collapseButtonRect.Top + (collapseButtonRect.Width - 4)), new Point(collapseButtonRect.Left + 7, collapseButtonRect.Top + middleHeight));

                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 8, collapseButtonRect.Top + 4), new Point(collapseButtonRect.Left + 11, collapseButtonRect.Top + middleHeight));
                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 8, collapseButtonRect.Top + (collapseButtonRect.Width - 4)), new Point(collapseButtonRect.Left + 11, collapseButtonRect.Top + middleHeight));
                }
                else
                {
                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 4, collapseButtonRect.Top + middleHeight), new Point(collapseButtonRect.Left + 7, collapseButtonRect.Top + 4));
                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 4, collapseButtonRect.Top + middleHeight), new Point(collapseButtonRect.Left + 7, collapseButtonRect.Top + (collapseButtonRect.Width - 4)));

                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 8, collapseButtonRect.Top + middleHeight), new Point(collapseButtonRect.Left + 11, collapseButtonRect.Top + 4));
                    MyGraphics.DrawLine(pen, new Point(collapseButtonRect.Left + 8, collapseButtonRect.Top + middleHeight), new Point(collapseButtonRect.Left + 11, collapseButtonRect.Top + (collapseButtonRect.Width - 4)));
                }

            }
        }
        #endregion

        internal void DrawCollapsedScreen(Graphics graphic, NavigationCollapsedScreen navigationCollapsedScreen)
        {

            // The gradient at 90 degrees runs from white at the top to steel blue at the bottom.
            // It fills the strip whether or not the pane is collapsed.
            Rectangle rectangle = navigationCollapsedScreen.Bounds;
            LinearGradientBrush brush = new LinearGradientBrush(rectangle, Color.White, Color.SteelBlue, 90);

            graphic.FillRectangle(brush, rectangle);
            brush.Dispose();

            // The vertical caption is drawn only while the pane is collapsed and the caption is
            // not null or empty.
            if ((POwnerNLNavigationList != null) && POwnerNLNavigationList.Collapsed)
            {
                String s = navigationCollapsedScreen.Caption;

                if (s != null && s.Length > 0)
                {
                    // Shifting down by the height and turning 270 degrees makes text run bottom to
                    // top. In the turned space x goes up the screen and y goes right.
                    graphic.TranslateTransform(0, rectangle.Height);
                    graphic.RotateTransform(270);

                    Font font = new Font(SystemFonts.CaptionFont.Name, 10, FontStyle.Bold);
                    SizeF size = graphic.MeasureString(s, font);
                    // The text is centred both ways. For a strip at (0,0) of 30x200 and text
                    // measuring 100 by 16, top = 50 and left = 7, so it runs from screen y 150 up
                    // to 50, between x 7 and 23.
                    int top = -rectangle.Top + (rectangle.Height - (int)size.Width) / 2;
                    int left = rectangle.Left + (rectangle.Width - (int)size.Height) / 2;

                    graphic.DrawString(s, font, Brushes.Black, top, left);
                    font.Dispose();
                    // The reverse turn and shift bring the Graphics back to its earlier transform
                    // for later drawing.
                    graphic.RotateTransform(-270);
                    graphic.TranslateTransform(0, -rectangle.Height);
                }
            }
        }

        #region Splitter drawing

        /// <summary>
        /// Draw the navigation splitter
        /// </summary>
        /// <param name="MyGraphics"></param>
        /// <param name="navigationSplitter"></param>
        internal void DrawSplitter(Graphics MyGraphics, NavigationSplitter navigationSplitter)
        {
            // Paints the splitter bar with its own background and border styles, then a grip of
            // five small squares centred across it.
            Rectangle Bounds = navigationSplitter.Bounds;
            Rectangle innerRect = POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.GetInnerRectangle(Bounds);

            GraphicsPath graphicsPath = POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.GetGraphicsPath(Bounds);

            if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
            {
                POwnerNLNavigationList.GroupStyle.SplitterBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, Bounds, graphicsPath, POwnerNLNavigationList.GroupStyle.Office2007Scheme, Office2007BackgroundItem.Button, ControlStates.None, POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.BorderType == BorderTypes.Sunken);
            }
            else if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003)
            {
                POwnerNLNavigationList.GroupStyle.SplitterBackgroundStyle.PaintOffice2003Path(MyGraphics, Bounds, graphicsPath, POwnerNLNavigationList.GroupStyle.Office2003Scheme, ControlStates.None, POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.BorderType == BorderTypes.Sunken);
            }
            else
            {
                POwnerNLNavigationList.GroupStyle.SplitterBackgroundStyle.PaintPath(MyGraphics, graphicsPath, Bounds, POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.BorderType == BorderTypes.Sunken);
            }

            if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
            {
                POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, graphicsPath, POwnerNLNavigationList.GroupStyle.Office2007Scheme, ControlStates.None);
            }
            else
            {
                POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.PaintWithGraphicsPath(MyGraphics, graphicsPath, null, (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003), Office2003BorderColors.Normal);
            }

            graphicsPath.Dispose();

            // Both grip brushes start from the style's grip colours. For the Office styles, only
            // the fore colour is replaced below.
            SolidBrush brForeColor = new SolidBrush(OwnerListBar.GroupStyle.SplitterGripForeColor);
            SolidBrush brBackColor = new SolidBrush(OwnerListBar.GroupStyle.SplitterGripBackColor);

            const int NUMBER_SQUARE = 5;

            if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
            {
                brForeColor.Color = POwnerNLNavigationList.GroupStyle.SplitterBorderStyle.GetOffice2007BorderColor(POwnerNLNavigationList.GroupStyle.Office2007Scheme, ControlStates.None);
            }
            else if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003)
            {
                brForeColor.Color = Office2003Colors.MenuBorder;
            }

            int DOUBLE_WIDTH = innerRect.Height * 2;
            int HEIGHT = innerRect.Height;
            // Squares are as tall as the inner rectangle and start twice that apart. With an inner
            // height of 3 and a width of 200, POS_X = (200 - (30 - 5)) / 2 = 87, giving squares at
            // 87, 93, 99, 105 and 111.
            int POS_X = (Bounds.Width - ((NUMBER_SQUARE * DOUBLE_WIDTH) - NUMBER_SQUARE)) / 2;
            int POS_Y = innerRect.Top;

            for (int i = 0; i < NUMBER_SQUARE; i++)
            {
                // The back-colour square is drawn one pixel down and right first, so the
                // fore-colour square on top shows it as a shadow.
                MyGraphics.FillRectangle(brBackColor, POS_X + 1, POS_Y + 1, HEIGHT, HEIGHT);
                MyGraphics.FillRectangle(brForeColor, POS_X, POS_Y, HEIGHT, HEIGHT);
                POS_X += DOUBLE_WIDTH;
            }

            brForeColor.Dispose();
            brBackColor.Dispose();
        }
        #endregion

        internal void DrawBottomPanel(Graphics MyGraphics, NavigationBottomPanel navigationBottomPanel)
        {
            // Paints the bottom panel with the caption styles, so it matches the group captions,
            // then draws the custom button's glyph.
            if (POwnerNLNavigationList == null)
                return;

            Rectangle Bounds = navigationBottomPanel.Bounds;

            // This uses the same one-pixel upward overlap as the captions, decided by the caption
            // border type.
            if (Bounds.Top > 0)
            {
                switch (POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType)
                {
                    case BorderTypes.Single:
                    case BorderTypes.FixedSingle:
                    case BorderTypes.Sunken:
                        Bounds.Y -= 1;
                        Bounds.Height += 1;
                        break;
                }
            }

            GraphicsPath graphicsPath = POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.GetGraphicsPath(Bounds);

            if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
            {
                POwnerNLNavigationList.GroupStyle.CaptionBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, Bounds, graphicsPath, POwnerNLNavigationList.GroupStyle.Office2007Scheme, Office2007BackgroundItem.Button, ControlStates.None,
                    POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType == BorderTypes.Sunken);
            }
            else if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003)
            {
                POwnerNLNavigationList.GroupStyle.CaptionBackgroundStyle.PaintOffice2003Path(MyGraphics, Bounds, graphicsPath, POwnerNLNavigationList.GroupStyle.Office2003Scheme,
                    ControlStates.None, POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType == BorderTypes.Sunken);
            }
            else
            {
                POwnerNLNavigationList.GroupStyle.CaptionBackgroundStyle.PaintPath(MyGraphics, graphicsPath, Bounds, POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.BorderType == BorderTypes.Sunken);
            }

            if (POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2007)
            {
                POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, graphicsPath, POwnerNLNavigationList.GroupStyle.Office2007Scheme, ControlStates.None);
            }
            else
            {
                POwnerNLNavigationList.GroupStyle.CaptionBorderStyle.PaintWithGraphicsPath(MyGraphics, graphicsPath, null, POwnerNLNavigationList.VisualStyle == ControlVisualStyles.Office2003, Office2003BorderColors.Normal);
            }

            graphicsPath.Dispose();

            // The glyph is two small right chevrons above a small down-pointing triangle, all
            // relative to the button's centre.
            Rectangle customButtonRect = navigationBottomPanel.CustomButtonRect;

            SolidBrush b = new SolidBrush(Color.Black);
            Pen p = new Pen(b, 1);

            int halfWidth = customButtonRect.Width / 2;
            int halfHeight = customButtonRect.Height / 2;
            halfHeight -= 2;
            MyGraphics.DrawLine(p, new Point(customButtonRect.Left + halfWidth - 2, customButtonRect.Top + halfHeight - 2), new Point(customButtonRect.Left + halfWidth, customButtonRect.Top + halfHeight));
            MyGraphics.DrawLine(p, new Point(customButtonRect.Left + halfWidth - 2, customButtonRect.Top + halfHeight + 2), new Point(customButtonRect.Left + halfWidth, customButtonRect.Top + halfHeight));
            MyGraphics.DrawLine(p, new Point(customButtonRect.Left + halfWidth + 1, customButtonRect.Top + halfHeight - 2), new Point(customButtonRect.Left + halfWidth + 3, customButtonRect.Top + halfHeight));
            MyGraphics.DrawLine(p, new Point(customButtonRect.Left + halfWidth + 1, customButtonRect.Top + halfHeight + 2), new Point(customButtonRect.Left + halfWidth + 3, customButtonRect.Top + halfHeight));

            // For a 20x20 button at (0,0), the chevron tips are (10,8) and (13,8). After the
            // increment, the triangle is (8,14), (13,14), (10,17), since Math.Ceiling(2.5) is 3.
            halfHeight++;
            MyGraphics.FillPolygon(b, new Point[]{new Point(customButtonRect.Left + halfWidth - 2, customButtonRect.Top + halfHeight + 5),
                                                           new Point(customButtonRect.Left + halfWidth + (int)Math.Ceiling(2.5), customButtonRect.Top + halfHeight + 5),
                                                           new Point(customButtonRect.Left + halfWidth, customButtonRect.Top + halfHeight + 3 + 5)});
            p.Dispose();
            b.Dispose();
        }

        internal void DrawItemCollapsed(Graphics graphic, ItemCollapsed item)
        {
            // Paints one entry of the collapsed-pane item list: a separator line for entries
            // without an item, otherwise a state fill, centred text and the image.
            Brush b = new SolidBrush(Color.SteelBlue);

            Rectangle recItem = new Rectangle(item.X, item.Y, item.Width, item.Height);

            ItemsCollapsedContainer itemsCollapsedContainer = item.OwnerContainer;

            // The separator is indented 4 pixels at each end. The brush is released before the
            // early return.
            if (item.Item == null)
            {
                // A separator: a line across the middle
                graphic.DrawLine(Pens.SteelBlue, recItem.Left + 4, recItem.Top + recItem.Height / 2, recItem.Right - 4, recItem.Top + recItem.Height / 2);
                b.Dispose();
                return;
            }

            if (itemsCollapsedContainer != null)
            {
                // A pressed item is filled even when disabled, while hover is shown only on
                // enabled items.
                ItemCollapsed mousedown = itemsCollapsedContainer.MouseDownItem;
                ItemCollapsed mousemove = itemsCollapsedContainer.MouseMoveItem;

                // The pressed item is filled dark, the hovered one light
                if (mousedown == item)
                    graphic.FillRectangle(b, recItem);
                else if (mousemove == item && item.Enabled)
                    graphic.FillRectangle(Brushes.LightSteelBlue, recItem);
            }

            // Text is drawn only when it is not null or empty. Disabled items use gray instead of
            // black.
            if (item.Text != null && item.Text != String.Empty)
            {
                Brush foreb = new SolidBrush(item.Enabled ? Color.Black : Color.Gray);

                Rectangle rectText = item.TextRectangle;

                // The text is centred horizontally and vertically in TextRectangle, with an Arial
                // 8 font made and released on each call.
                StringFormat SF = new StringFormat();
                SF.Alignment = StringAlignment.Center;
                SF.LineAlignment = StringAlignment.Center;

                Font font = new Font("Arial", 8);

                graphic.DrawString(item.Text, font, foreb, rectText, SF);
                font.Dispose();
                SF.Dispose();
                foreb.Dispose();
            }

            Image image = item.Image;

            if (image != null)
            {
                Rectangle rectImage = item.ImageRectangle;
                Rectangle srcrect = new Rectangle(0, 0, image.Width, image.Height);

                // The disabled image is drawn at its own size from the rectangle's corner, so
                // clipping keeps it inside ImageRectangle. An enabled image is scaled to fill the
                // rectangle.
                if (!item.Enabled)
                {
                    graphic.SetClip(rectImage);
                    ControlPaint.DrawImageDisabled(graphic, image, rectImage.X, rectImage.Y, Color.Empty);
                    graphic.ResetClip();
                }
                else
                    graphic.DrawImage(image, rectImage, srcrect, GraphicsUnit.Pixel);
            }
            // The brush is released on this path as well as on the separator's early return.
            b.Dispose();
        }

        internal void DrawCollapsedContainer(Graphics graphic, ItemsCollapsedContainer itemsCollapsedContainer)
        {
            // The fill starts at (0,0), so it covers the container in its own coordinates.
            Rectangle rect = new Rectangle(0, 0, itemsCollapsedContainer.Width, itemsCollapsedContainer.Height);

            graphic.FillRectangle(Brushes.WhiteSmoke, rect);
        }

        internal void DrawCollapsedContainerArrowButtons(Graphics graphic, ItemsCollapsedContainer itemsCollapsedContainer)
        {
            // Uses the same arrow painting as group scrolling, and shows each arrow only when the
            // container needs it.
            if (itemsCollapsedContainer.NeedUpScrolling)
            {
                DrawArrowButton(graphic, itemsCollapsedContainer.UpArrowRectangle, false);
            }

            if (itemsCollapsedContainer.NeedDownScrolling)
            {
                DrawArrowButton(graphic, itemsCollapsedContainer.DownArrowRectangle, true);
            }
        }
    }
}
