using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;


namespace Draterio.Windows.Forms.v1.NavigationLib {
	
	
    /// <summary>
	/// Represents one of the default NLNavigationListRenderer.
	/// </summary>
	public class NLExplorerBarRenderer : NLNavigationListBaseRenderer {
        #region Fields
        /// <summary>
        /// Represents the group GradientStartColor.
        /// </summary>
        protected Color PGradientStartColor;
        /// <summary>
        /// Represents the group GradientEndColor.
        /// </summary>
        protected Color PGradientEndColor;
        #endregion


        #region Constructors
        /// <summary>
        /// <para>Initializes a new instance of the Draterio.Windows.Forms.NavigationLib.NLExplorerBarRenderer class
        /// with specified owner NLNavigationList.</para>
        /// </summary>
        /// <param name="Owner">Specifies the owner NLNavigationList for the NLExplorerBarRenderer.</param>
        internal NLExplorerBarRenderer(NLNavigationList Owner)
            : base(Owner)
        {
		}
        #endregion


        #region Properties
        /// <summary>
        /// Represents the group GradientStartColor.
        /// </summary>
        internal Color GradientStartColor {
            get { return PGradientStartColor; }
            set {
                if (PGradientStartColor != value) {
                    PGradientStartColor = value;
                }
            }
        }
        /// <summary>
        /// Represents the group GradientEndColor.
        /// </summary>
        internal Color GradientEndColor {
            get { return PGradientEndColor; }
            set {
                if (PGradientEndColor != value) {
                    PGradientEndColor = value;
                }
            }
        }
        #endregion


        #region Methods
		internal override void UpdateBarInfo() {
        }

		// Places the groups one under the other (each after an indent), the items of the expanded ones
		// under their captions, and updates the scroll information.
		internal override void RecalculateLayout() {
			// Check for valid NLNavigationList
			NLNavigationList ListBar = this.POwnerNLNavigationList;
			if (ListBar != null) {
				// Check for valid groups collection
				NLNavigationListGroupCollection groups = ListBar.Groups;
				if (groups != null) {
					int iGroupHeight = 0;
					if (ListBar.ScrollBars == ScrollBars.Vertical)
						iGroupHeight = ListBar.AutoScrollPosition.Y;

					int iExpandedHeight = 0;
					int iUnexpandedHeight = 0;

					// The groups fill the width left by the scroll bar, less the indent on both sides.
					int iScrollValue = ListBar.VerticalValue;
					int iViewWidth = ListBar.ContainerRectangle.Width;
					int iLeft = ListBar.GroupStyle.ExplorerBarIndent.X;
					int iWidth = Math.Max(0, iViewWidth - 2 * iLeft);

					// Calculate height of each item.
					foreach (NLNavigationListGroup group in groups) {
						// A hidden group takes no room.
						if (!group.Visible && !ListBar.DesignMode) {
							group.CaptionRectangle = new Rectangle(iLeft, iGroupHeight, iWidth, 0);
							group.ClientRectangle = new Rectangle(iLeft, iGroupHeight, iWidth, 0);
							group.Bounds = group.CaptionRectangle;
							continue;
						}

						iGroupHeight += ListBar.GroupStyle.ExplorerBarIndent.Y;

						// At the same time add this number to unexpanded height.
						iUnexpandedHeight += ListBar.GroupStyle.ExplorerBarIndent.Y;

						// Starting with the caption height.
						iExpandedHeight = POwnerNLNavigationList.GroupStyle.CaptionHeight;

						// If the group is expanded, need to add the height of items (of the panel for a Container).
						if (group.Expanded && group.ContainerType == NavigationListContainerTypes.Container)
						{
							iExpandedHeight += GetContainerHeight(group);
						}
						else if (group.Expanded)
						{
							foreach (NLNavigationListBaseItem item in group.Items)
							{
								if (item is NLNavigationListButtonItem)
								{
									iExpandedHeight += group.OwnerListBar.ItemStyle.ButtonItemStyle.Height;
								}
								else if (item is NLNavigationListSeparatorItem)
								{
									iExpandedHeight += group.OwnerListBar.ItemStyle.SeparatorItemStyle.Height;
								}
							}
						}
											
						ControlStates csState = ControlStates.Normal;
						if (ListBar.MouseDownGroup == group)
							csState = ControlStates.Pressed;
						else if (ListBar.MouseMoveGroup == group)
							csState = ControlStates.Hover;
						else if (ListBar.SelectedIndexGroup == group.GroupTagInfo.Index)
							csState = ControlStates.Selected;

						// Create a NLNavigationListGroup Image.
						ForegroundImageStyle fistyle = (ForegroundImageStyle)ListBar.GroupStyle.CaptionImageStyle.Clone();
						fistyle.Image = group.Image;

						switch (csState) {
							case ControlStates.Hover :
								ListBar.GroupStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(fistyle);
							break;
							case ControlStates.Selected :
								ListBar.GroupStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(fistyle);
							break;
							case ControlStates.Pressed :
								ListBar.GroupStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(fistyle);
							break;
						}

						// Get the height of image.
						Size sz = fistyle.RealImageSize;
						int iImageExcess = 0;
						if (sz.Height > ListBar.GroupStyle.CaptionHeight) {
							iImageExcess = fistyle.RealImageSize.Height - ListBar.GroupStyle.CaptionHeight;
							iGroupHeight += fistyle.RealImageSize.Height - ListBar.GroupStyle.CaptionHeight;

							// At the same time add this number to unexpanded height.
							iUnexpandedHeight += fistyle.RealImageSize.Height - ListBar.GroupStyle.CaptionHeight;
						}
						fistyle.Dispose();

						// Place the group: its caption, grown to fit a tall image, and under it the client area.
						Rectangle rectCaption = new Rectangle(iLeft, iGroupHeight - iImageExcess, iWidth, ListBar.GroupStyle.CaptionHeight + iImageExcess);
						group.CaptionRectangle = rectCaption;
						group.ClientRectangle = new Rectangle(iLeft, rectCaption.Bottom, iWidth, iExpandedHeight - ListBar.GroupStyle.CaptionHeight);
						group.Bounds = Rectangle.Union(rectCaption, group.ClientRectangle);
						if (group.Expanded && group.ContainerType == NavigationListContainerTypes.ItemList)
							LayoutItems(group, iLeft, rectCaption.Bottom, iWidth);

						// Adding the group height.
						iGroupHeight += iExpandedHeight;

						// At the same time add this number to unexpanded height.
						iUnexpandedHeight += iExpandedHeight;
					}

					// Add some indent.
					if (iUnexpandedHeight > 0)
						iUnexpandedHeight += ListBar.GroupStyle.ExplorerBarIndent.Y;

					// Update scrollbar information.
					ListBar.UpdateScrollInformation(iUnexpandedHeight);

					// A scroll bar that came or went changes the width, a content that shrank the scroll
					// value: place the groups again.
					if (ListBar.ContainerRectangle.Width != iViewWidth || ListBar.VerticalValue != iScrollValue)
						RecalculateLayout();
				}
			}
		}

		// The height an expanded Container group gives its panel: down to its lowest control, plus the panel's margin.
		private int GetContainerHeight(NLNavigationListGroup group) {
			int iHeight = 0;
			if (group.ItemsContainer != null) {
				foreach (Control control in group.ItemsContainer.Controls)
					iHeight = Math.Max(iHeight, control.Bottom);
				iHeight += group.ItemsContainer.Margin;
			}
			return iHeight;
		}

		#region Draw Management
		/// <summary>
		/// Paints the group style.
		/// </summary>
		/// <param name="MyGraphics">Specifies the Graphics.</param>
		/// <param name="group">Specifies the NLNavigationListGroup.</param>
		internal override void DrawGroup(Graphics MyGraphics, NLNavigationListGroup group) {
			// Get the owner NLNavigationLisy.
			NLNavigationList ListBar = this.OwnerListBar;
			if (ListBar != null) {
				ControlStates csState = ControlStates.Normal;
				if (ListBar.MouseDownGroup == group)
					csState = ControlStates.Pressed;
				else if (ListBar.MouseMoveGroup == group)
					csState = ControlStates.Hover;
				else if (ListBar.SelectedIndexGroup == group.GroupTagInfo.Index)
					csState = ControlStates.Selected;


				// Get the GroupCaption styles.
				PaintStyle ps = (PaintStyle)ListBar.GroupStyle.CaptionBackgroundStyle.Clone();
				BorderStyle bs = (BorderStyle)ListBar.GroupStyle.CaptionBorderStyle.Clone();
				TextStyle ts = (TextStyle)ListBar.GroupStyle.CaptionTextStyle.Clone();

				ForegroundImageStyle gs = (ForegroundImageStyle)ListBar.GroupStyle.CaptionImageStyle.Clone();
				gs.Image = group.Image;
				
				switch (csState) {
					case ControlStates.Hover :
						ListBar.GroupStyle.StateStyles.HoverStyle.UpdateBorderStyle(bs);
						ListBar.GroupStyle.StateStyles.HoverStyle.UpdateCaptionTextStyle(ts);
						ListBar.GroupStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(gs);
						ListBar.GroupStyle.StateStyles.HoverStyle.UpdatePaintStyle(ps);
					break;
					case ControlStates.Selected :
						ListBar.GroupStyle.StateStyles.SelectedStyle.UpdateBorderStyle(bs);
						ListBar.GroupStyle.StateStyles.SelectedStyle.UpdateCaptionTextStyle(ts);
						ListBar.GroupStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(gs);
						ListBar.GroupStyle.StateStyles.SelectedStyle.UpdatePaintStyle(ps);
					break;
					case ControlStates.Pressed :
						ListBar.GroupStyle.StateStyles.PressedStyle.UpdateBorderStyle(bs);
						ListBar.GroupStyle.StateStyles.PressedStyle.UpdateCaptionTextStyle(ts);
						ListBar.GroupStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(gs);
						ListBar.GroupStyle.StateStyles.PressedStyle.UpdatePaintStyle(ps);
					break;
				}

				// Get the rectangle which represents the captionRectangle.
				Rectangle rectTitle = group.CaptionRectangle;

				// Compensate the Top with 1 pixel since we need to paint bottom. 
				if (rectTitle.Top > 0) {
					switch (bs.BorderType) {
						case BorderTypes.Solid :
						case BorderTypes.Flat :
						case BorderTypes.RaisedInner :
							rectTitle.Y -= 1;
							rectTitle.Height += 1;
						break;
					}
				}

				// Draw border & background.
				GraphicsPath gpath = bs.GetGraphicsPath(rectTitle);
					if (ListBar.VisualStyle == ControlVisualStyles.Office2007) {
					ps.PaintOffice2007BackgroundPath(MyGraphics, rectTitle, gpath, ListBar.GroupStyle.Office2007Scheme, Office2007BackgroundItem.Button, csState, bs.BorderType == BorderTypes.SunkenOuter);
				} else if (ListBar.VisualStyle == ControlVisualStyles.Office2003) {
					ps.PaintOffice2003Path(MyGraphics, rectTitle, gpath, ListBar.GroupStyle.Office2003Scheme, csState, bs.BorderType == BorderTypes.SunkenOuter);
				} else {
					ps.PaintPath(MyGraphics, gpath, rectTitle, bs.BorderType == BorderTypes.SunkenOuter);
				}
				
				// Get the item rectangles.
				RelationItemsRectangles rect = ts.CalculateTextImageItemRectangle(MyGraphics, group.Caption, gs.RealImageSize, bs.GetInnerRectangle(rectTitle), ListBar.RightToLeft, gs.ImageAlign);

				// Draw text.
				ts.PaintWithText(MyGraphics, rect.TextRectangle, ListBar.RightToLeft, group.Caption);

				// Repaint all
				if (ListBar.VisualStyle == ControlVisualStyles.Office2007) {
					bs.PaintOffice2007WithGraphicsPath(MyGraphics, gpath, ListBar.GroupStyle.Office2007Scheme, ControlStates.Normal);
				} else {
					bs.PaintWithGraphicsPath(MyGraphics, gpath, null, ListBar.VisualStyle == ControlVisualStyles.Office2003, Office2003BorderColors.Default);
				}
				
				// Paint the image of the item
                gs.Paint(MyGraphics, rect.ImageRectangle, ListBar.RightToLeft);

				// Release objects
				ps.Dispose();
				bs.Dispose();
				gpath.Dispose();
				gs.Dispose();
				ts.Dispose();

				// If this item is normal, we need to draw items
				if (group.ContainerType == NavigationListContainerTypes.ItemList && group.Items.Count > 0 && group.Expanded) {
                    DrawClient(MyGraphics, group.ClientRectangle, group, OwnerListBar);
				}

				// Paint expand/unexpand arrow button.
				DrawArrowButton(MyGraphics, group.ExpandedArrowRectangle, Brushes.Black, !group.Expanded, false);
			}
		}


		/// <summary>
		/// Paints the arrow buttons if NLNavigationList needs scrolling.
		/// </summary>
		/// <param name="graphic">Specifies the Graphics.</param>
		/// <param name="group">Specifies the NLNavigationListGroup.</param>
		internal override void DrawArrowButtons(Graphics graphic, NLNavigationListGroup group) {
			// Draw up/down buttons if we need scroll.
			if (group.NeedUpScrolling) {
				DrawArrowButton(graphic, group.UpArrowRectangle, Brushes.Black, false, true);
			}
			if (group.NeedDownScrolling) {
				DrawArrowButton(graphic, group.DownArrowRectangle, Brushes.Black, true, true);
			}
		}
		/// <summary>
		/// Paints an arrow button.
		/// </summary>
		/// <param name="graphic">Specifies the Graphics.</param>
		/// <param name="rect">Specifies the Rectangle to draw.</param>
		/// <param name="brush">Specifies the Bruch to draw the arrow.</param>
		/// <param name="downDirection">Specifies whether the drawing direction is down.</param>
		/// <param name="canFillBackground">Specifies whether to fill the button background with Aqua colour.</param>
		private void DrawArrowButton(Graphics graphic, Rectangle rect, Brush brush, bool downDirection, bool canFillBackground) {
			int iX = rect.Left;
			int iY = rect.Top;
			int iThirdHeight = rect.Height / 3;
			int iThirdWidth = rect.Width / 3;
			Point[] points = new Point[3];

			// Arrow orientation.
			if (downDirection) {
				points[0] = new Point(iX + iThirdWidth, iY + iThirdHeight);
				points[1] = new Point(iX + 2 * iThirdWidth, iY + iThirdHeight);
				points[2] = new Point(iX + iThirdWidth * 3/2, iY + 2 * iThirdHeight);
			} else {
				points[0] = new Point(iX + iThirdWidth, iY + 2 * iThirdHeight);
				points[1] = new Point(iX + 2 * iThirdWidth, iY + 2 * iThirdHeight);
				points[2] = new Point(iX + iThirdWidth * 3/2, iY + iThirdHeight);
			}

			// Fill background if needed.
			if (canFillBackground) {
				graphic.FillRectangle(Brushes.Aqua, rect);
				graphic.DrawRectangle(Pens.Black, rect);
			}

			// Paint arrow.
			graphic.FillPolygon(brush, points);
		}
		#endregion


		#region Draging Management 
		/// <summary>
		/// Update top and bottom rectangles of each NLNavigationListGroup while draging group.
		/// </summary>
		/// <param name="groups">Specifies the groups to update.</param>
		/// <param name="changeY">Specifies the changes in Y coordinations.</param>
		internal void UpdateTopOfGroups(NLNavigationListGroupCollection groups, int changeY) {
			Point pt = Point.Empty;
			foreach (NLNavigationListGroup group in groups) {
				pt = new Point(0, -changeY);
				group.CaptionRectangle = Offset(group.CaptionRectangle, pt);
				group.ClientRectangle = Offset(group.ClientRectangle, pt);
				group.Bounds = Offset(group.Bounds, pt);
				foreach (NLNavigationListBaseItem item in group.Items)
					item.Bounds = Offset(item.Bounds, pt);
			}
		}

		private static Rectangle Offset(Rectangle rect, Point pt) {
			rect.Offset(pt);
			return rect;
		}
		#endregion
		#endregion
	}

}
