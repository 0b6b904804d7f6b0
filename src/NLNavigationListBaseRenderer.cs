/*
 * Provides the shared drawing and layout base for a navigation list renderer, all of it driven by
 * the styles of the owning list that the renderer keeps a reference to. Derived renderers supply
 * the abstract info update, layout, group and arrow drawing, and can call the shared helpers here.
 * LayoutItems stacks a group's items and writes their Bounds and the group's ItemsHeight, and
 * DrawItem later paints each item at the Bounds it finds. DrawClient and DrawItem both pick a
 * painter by visual style: Office 2007 or Office 2003 scheme painting when the background style is
 * not empty, otherwise plain path painting. Borders are drawn after backgrounds, text and images,
 * so they sit on top.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;


namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Define a base render that draws a Navigationlist
    /// </summary>
    public abstract class NLNavigationListBaseRenderer
    {
        /// <summary>
        /// Current owner listbar
        /// </summary>
        protected NLNavigationList POwnerNLNavigationList;

        /// <summary>
        /// Creates new NLNavigationListBaseRenderer.
        /// </summary>
        /// <param name="Owner">Current owner listbar.</param>
        internal NLNavigationListBaseRenderer(NLNavigationList Owner)
        {
            // Every shared drawing and layout method reads its styles, visual style and design
            // mode through this reference, so it has to be set before any of them runs.
            POwnerNLNavigationList = Owner;
        }

        /// <summary>
        /// Gets or sets (internal) owner navigation list.
        /// </summary>
        internal NLNavigationList OwnerListBar
        {
            get
            {
                return POwnerNLNavigationList;
            }
            set
            {
                // The base class caches nothing taken from the owner, so a new owner set here is
                // used from the next draw or layout call on.
                POwnerNLNavigationList = value;
            }
        }

        /// <summary>
        /// Updates listbar info.
        /// </summary>
        internal abstract void UpdateBarInfo();

        /// <summary>
        /// Recalculates layout of the owner listbar.
        /// </summary>
        internal abstract void RecalculateLayout();

        /// <summary>
        /// Draws a current group.
        /// </summary>
        /// <param name="graphic">A Graphics object.</param>
        /// <param name="group">Current group that will be drawn.</param>
        internal abstract void DrawGroup(Graphics graphic, NLNavigationListGroup group);

        /// <summary>
        /// Draws an arrow buttons (scroll up and scroll down).
        /// </summary>
        /// <param name="graphic">A Graphics object.</param>
        /// <param name="group">The owner group of the arrow buttons.</param>
        internal abstract void DrawArrowButtons(Graphics graphic, NLNavigationListGroup group);

        /// <summary>
        /// Draws client rectangle of groups.
        /// </summary>
        /// <param name="MyGraphics">A graphics object to draw.</param>
        /// <param name="MyRectangle">A client rectangle of NLNavigationListGroup.</param>
        /// <param name="MyGroup">NLNavigationListGroup object that you want to draw.</param>
        /// <param name="MyParent">A control that is parent of this group.</param>
        internal void DrawClient(Graphics MyGraphics, Rectangle MyRectangle, NLNavigationListGroup MyGroup, Control MyParent)
        {
            // One path, built from the client border style, serves three steps: background fill,
            // clipping of the background image, and the border; it is disposed at the end.
            GraphicsPath MyPath = OwnerListBar.GroupStyle.ClientBorderStyle.GetGraphicsPath(MyRectangle);
            // Office 2007 with a non-empty paint type uses the group's Office 2007 client scheme;
            // Office 2007 with an empty paint type fails both tests and falls through to plain
            // PaintPath. The last argument tells the painter whether the border is rectangular.
            if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007 && OwnerListBar.GroupStyle.ClientBackgroundStyle.PaintType != PaintTypes.Empty)
            {
                OwnerListBar.GroupStyle.ClientBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, MyRectangle, MyPath, OwnerListBar.GroupStyle.ClientOffice2007Scheme, Office2007BackgroundItem.StatusBar, ControlStates.Normal, OwnerListBar.GroupStyle.ClientBorderStyle.BorderType == BorderTypes.Rectangular);
            }
            else
            {
                // Office 2003 painting uses the owner list's Office 2003 scheme rather than a
                // group style scheme, always in the Normal state.
                if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2003 && OwnerListBar.GroupStyle.ClientBackgroundStyle.PaintType != PaintTypes.Empty)
                {
                    OwnerListBar.GroupStyle.ClientBackgroundStyle.PaintOffice2003Path(MyGraphics, MyRectangle, MyPath, OwnerListBar.Office2003Scheme, ControlStates.Normal, OwnerListBar.GroupStyle.ClientBorderStyle.BorderType == BorderTypes.Rectangular);
                }
                else
                {
                    OwnerListBar.GroupStyle.ClientBackgroundStyle.PaintPath(MyGraphics, MyPath, MyRectangle, OwnerListBar.GroupStyle.ClientBorderStyle.BorderType == BorderTypes.Rectangular);
                }
            }
            {
                // The image is placed in the rectangle inside the border, while the full client
                // rectangle is also handed to the image painter.
                Rectangle MyInnerClientRectangle = OwnerListBar.GroupStyle.ClientBorderStyle.GetInnerRectangle(MyRectangle);
                // The clip to the border path is set only when there is an image, so it cannot
                // spill outside a non-rectangular border; the matching test below removes the clip
                // again.
                if (!OwnerListBar.GroupStyle.ClientBackgroundImageStyle.IsEmpty())
                {
                    MyGraphics.SetClip(MyPath);
                }
                OwnerListBar.GroupStyle.ClientBackgroundImageStyle.Paint(MyGraphics, MyInnerClientRectangle, MyParent.RightToLeft, MyRectangle);
                if (!OwnerListBar.GroupStyle.ClientBackgroundImageStyle.IsEmpty())
                {
                    MyGraphics.ResetClip();
                }
            }
            // The border is painted last so it covers the edges of the background and the image.
            if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007)
            {
                OwnerListBar.GroupStyle.ClientBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, MyPath, OwnerListBar.GroupStyle.ClientOffice2007Scheme, ControlStates.Normal);
            }
            else
            {
                // Outside Office 2007, the flag tells the border painter whether to use Office
                // 2003 coloring.
                OwnerListBar.GroupStyle.ClientBorderStyle.Paint(MyGraphics, MyRectangle, OwnerListBar.VisualStyle == ControlVisualStyles.Office2003, Office2003BorderColors.Office);
            }
            MyPath.Dispose();
        }

        /// <summary>
        /// Draws an items.
        /// </summary>
        internal void DrawItem(Graphics MyGraphics, NLNavigationListBaseItem MyItem)
        {
            // Both branches and the design-time overlay below draw at the Bounds that layout
            // assigned to the item.
            Rectangle MyRectangle = MyItem.Bounds;
            if (MyItem is NLNavigationListButtonItem)
            {
                NLNavigationListButtonItem MyButtonItem = (NLNavigationListButtonItem)MyItem;

                // State priority is pressed, then hover, then selected, then normal; for example,
                // an item that is both selected and under the mouse is drawn as Hover.
                ControlStates MyState = ControlStates.Normal;
                if (MyItem.OwnerGroup.MouseDownItem == MyItem)
                {
                    MyState = ControlStates.Pressed;
                }
                else
                {
                    if (MyItem.OwnerGroup.MouseMoveItem == MyItem)
                    {
                        MyState = ControlStates.Hover;
                    }
                    else
                    {
                        if (MyItem.OwnerGroup.SelectedItem == MyItem)
                        {
                            MyState = ControlStates.Selected;
                        }
                    }
                }

                // The styles are cloned so that the state overrides below change only these copies
                // and not the shared item style; the clones are disposed after drawing.
                PaintStyle MyBackgroundStyle = (PaintStyle)OwnerListBar.ItemStyle.ButtonItemStyle.BackgroundStyle.Clone();
                BorderStyle MyBorderStyle = (BorderStyle)OwnerListBar.ItemStyle.ButtonItemStyle.BorderStyle.Clone();
                TextStyle MyTextStyle = (TextStyle)OwnerListBar.ItemStyle.ButtonItemStyle.TextStyle.Clone();
                ForegroundImageStyle MyForegroundImageStyle = (ForegroundImageStyle)OwnerListBar.ItemStyle.ButtonItemStyle.ImageStyle.Clone();
                // The image always comes from the item itself, whatever image the shared style
                // holds.
                MyForegroundImageStyle.Image = MyButtonItem.Image;

                // Normal has no case, so the unmodified clones are used for it.
                switch (MyState)
                {
                    case ControlStates.Hover:

                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.HoverStyle.UpdatePaintStyle(MyBackgroundStyle);
                        break;
                    case ControlStates.Selected:

                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.SelectedStyle.UpdateBorderStyle(MyBorderStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.SelectedStyle.UpdateTextStyle(MyTextStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.SelectedStyle.UpdatePaintStyle(MyBackgroundStyle);
                        break;
                    case ControlStates.Pressed:

                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                        OwnerListBar.ItemStyle.ButtonItemStyle.StateStyles.PressedStyle.UpdatePaintStyle(MyBackgroundStyle);
                        break;
                }
                // The path is built from the border style after any state override, so a state
                // that changes the border shape also changes the fill and the clip.
                GraphicsPath MyPath = MyBorderStyle.GetGraphicsPath(MyRectangle);
                // The item is clipped to its shape inside the caller's clip (the group's client area).
                Region MyOuterClip = MyGraphics.Clip;
                // Intersect keeps the caller's clip and narrows it to the item shape, so
                // background, text and image stay inside both.
                MyGraphics.SetClip(MyPath, CombineMode.Intersect);
                // The same choice of painter as for the group client area, except that the item's
                // state is passed so the scheme can shade hover, pressed and selected items
                // differently.
                if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007 && MyBackgroundStyle.PaintType != PaintTypes.Empty)
                {
                    MyBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, MyRectangle, MyPath, OwnerListBar.ItemStyle.ButtonItemStyle.Office2007Scheme, Office2007BackgroundItem.Item, MyState, MyBorderStyle.BorderType == BorderTypes.Rectangular);
                }
                else
                {
                    if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2003 && MyBackgroundStyle.PaintType != PaintTypes.Empty)
                    {
                        MyBackgroundStyle.PaintOffice2003Path(MyGraphics, MyRectangle, MyPath, OwnerListBar.ItemStyle.ButtonItemStyle.Office2003Scheme, MyState, MyBorderStyle.BorderType == BorderTypes.Rectangular);
                    }
                    else
                    {
                        MyBackgroundStyle.PaintPath(MyGraphics, MyPath, MyRectangle, MyBorderStyle.BorderType == BorderTypes.Rectangular);
                    }
                }
                // Text and image rectangles are worked out together inside the border's inner
                // rectangle, taking right-to-left and the image alignment into account, so the two
                // do not overlap.
                RelationItemsRectangles MyTextImageItemRectangles = MyTextStyle.CalculateTextImageItemRectangle(MyGraphics, MyButtonItem.Text, MyForegroundImageStyle.RealImageSize, MyBorderStyle.GetInnerRectangle(MyRectangle), OwnerListBar.RightToLeft, MyForegroundImageStyle.ImageAlign);
                MyTextStyle.PaintWithText(MyGraphics, MyTextImageItemRectangles.TextRectangle, OwnerListBar.RightToLeft, MyButtonItem.Text);
                MyForegroundImageStyle.Paint(MyGraphics, MyTextImageItemRectangles.ImageRectangle, OwnerListBar.RightToLeft);

                // The saved clip is restored before the border is drawn, so the border stroke is
                // not cut by the item's own shape.
                MyGraphics.Clip = MyOuterClip;

                if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007)
                {
                    MyBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, MyPath, OwnerListBar.ItemStyle.ButtonItemStyle.Office2007Scheme, MyState);
                }
                else
                {
                    MyBorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null, OwnerListBar.VisualStyle == ControlVisualStyles.Office2003, Office2003BorderColors.Office);
                }
                // Only the clones and the path created here are disposed; the shared styles stay
                // untouched.
                MyBackgroundStyle.Dispose();
                MyBorderStyle.Dispose();
                MyPath.Dispose();
                MyForegroundImageStyle.Dispose();
                MyTextStyle.Dispose();
            }
            else
            {
                //Separator item is drawing.
                NLNavigationListSeparatorItem MySeparatorItem = (NLNavigationListSeparatorItem)MyItem;

                // This temporary border style is used only to look up an Office 2007 border color
                // and is disposed after the fill.
                BorderStyle MyBorderstyle = new BorderStyle();
                // The smoothing mode is changed only for AntiAlias; otherwise the Graphics keeps
                // its current mode.
                if (OwnerListBar.ItemStyle.SeparatorItemStyle.SmoothingMode == SmoothingModes.AntiAlias)
                {
                    MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                }

                Rectangle BoundsSep = MySeparatorItem.Bounds;
                // The line is centred vertically in the item. Example: height 10 and LineSize 2
                // give (10-2)/2 = 4, so the line starts 4 pixels below the top. Convert.ToInt32
                // rounds halves to even: height 11 gives 4.5, which becomes 4.
                int Top = Convert.ToInt32((BoundsSep.Height - OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize) / 2D) + MySeparatorItem.Bounds.Top;
                Brush MyBrush = null;

                // The fade style is mirrored first for right-to-left lists, so the branches below
                // can always treat the left edge as the start.
                switch (RTLFadeStyles(OwnerListBar.ItemStyle.SeparatorItemStyle.FadeStyle, MyItem.OwnerGroup.OwnerListBar.RightToLeft))
                {
                    case NLNavigationListSeparatorFadeStyles.None:
                        // No fade: a solid brush in the separator scheme's border color, the
                        // Office 2003 menu border color, or the style's LineColor.
                        if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007)
                        {
                            MyBrush = new SolidBrush(MyBorderstyle.GetOffice2007BorderColor(OwnerListBar.ItemStyle.SeparatorItemStyle.Office2007Scheme, ControlStates.Normal));
                        }
                        else
                        {
                            if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2003)
                            {
                                MyBrush = new SolidBrush(Office2003Colors.MenuBorder);
                            }
                            else
                            {
                                MyBrush = new SolidBrush(OwnerListBar.ItemStyle.SeparatorItemStyle.LineColor);
                            }
                        }
                        break;

                    // An angle of 0 makes the gradient run left to right, from the line color to
                    // transparent (Office styles) or to FadeColor, so the line fades out toward
                    // the right.
                    case NLNavigationListSeparatorFadeStyles.ForwardSide:
                        if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007)
                        {
                            Rectangle MyRect = MySeparatorItem.Bounds;
                            // The fade cases take their Office 2007 color from the owner list's
                            // scheme, while the None case takes it from the separator style's
                            // scheme.
                            MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), MyBorderstyle.GetOffice2007BorderColor(OwnerListBar.Office2007Scheme, ControlStates.Normal), Color.Transparent, 0f);
                        }
                        else
                        {
                            if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2003)
                            {
                                Rectangle MyRect = MySeparatorItem.Bounds;
                                MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), Office2003Colors.MenuBorder, Color.Transparent, 0f);
                            }
                            else
                            {
                                Rectangle MyRect = MySeparatorItem.Bounds;
                                MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), OwnerListBar.ItemStyle.SeparatorItemStyle.LineColor, OwnerListBar.ItemStyle.SeparatorItemStyle.FadeColor, 0f);
                            }
                        }
                        break;

                    // The same gradient with its ends swapped, so the line fades in from the left.
                    case NLNavigationListSeparatorFadeStyles.BackwardSide:
                        if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007)
                        {
                            Rectangle MyRect = MySeparatorItem.Bounds;
                            MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), Color.Transparent, MyBorderstyle.GetOffice2007BorderColor(OwnerListBar.Office2007Scheme, ControlStates.Normal), 0f);
                        }
                        else
                        {
                            if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2003)
                            {
                                Rectangle MyRect = MySeparatorItem.Bounds;
                                MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), Color.Transparent, Office2003Colors.MenuBorder, 0f);
                            }
                            else
                            {
                                Rectangle MyRect = MySeparatorItem.Bounds;
                                MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), OwnerListBar.ItemStyle.SeparatorItemStyle.FadeColor, OwnerListBar.ItemStyle.SeparatorItemStyle.LineColor, 0f);
                            }
                        }
                        break;

                    // The brush starts out like ForwardSide, and the blend below then makes it
                    // symmetric.
                    case NLNavigationListSeparatorFadeStyles.Center:
                        if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2007)
                        {
                            Rectangle MyRect = MySeparatorItem.Bounds;
                            MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), MyBorderstyle.GetOffice2007BorderColor(OwnerListBar.Office2007Scheme, ControlStates.Normal), Color.Transparent, 0f);
                        }
                        else
                        {
                            if (OwnerListBar.VisualStyle == ControlVisualStyles.Office2003)
                            {
                                Rectangle MyRect = MySeparatorItem.Bounds;
                                MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), Office2003Colors.MenuBorder, Color.Transparent, 0f);
                            }
                            else
                            {
                                Rectangle MyRect = MySeparatorItem.Bounds;
                                MyBrush = new LinearGradientBrush(new Rectangle(MyRect.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize), OwnerListBar.ItemStyle.SeparatorItemStyle.LineColor, OwnerListBar.ItemStyle.SeparatorItemStyle.FadeColor, 0f);
                            }
                        }
                        {
                            // A blend factor is the share of the gradient's end color. Factors 1,
                            // 0, 1 at positions 0, 0.5 and 1 put the end color (transparent or
                            // FadeColor) at both ends and the line color in the middle, so the
                            // line fades toward both sides.
                            Blend MyBlend = new Blend();
                            MyBlend.Factors = new float[] { 1f, 0f, 1f };
                            MyBlend.Positions = new float[] { 0f, 0.5f, 1f };
                            ((LinearGradientBrush)MyBrush).Blend = MyBlend;
                        }
                        break;
                }
                // The line is filled as a band LineSize pixels high across the full item width,
                // starting at the centred Top.
                MyGraphics.FillRectangle(MyBrush, MySeparatorItem.Bounds.Left, Top, MySeparatorItem.Bounds.Width, OwnerListBar.ItemStyle.SeparatorItemStyle.LineSize);
                MyBrush.Dispose();
                MyBorderstyle.Dispose();
            }
            // At design time, an item that is selected in the designer gets a half-transparent
            // dark gray overlay over its whole bounds, whether it is a button or a separator.
            if (OwnerListBar.DesignMode)
            {
                IDesignerHost MyDesignerHost = OwnerListBar.DesignerHost;
                if (MyDesignerHost != null)
                {
                    // The host or selection service may be absent, and both are checked before
                    // use, so the overlay is simply skipped in that case.
                    ISelectionService MySelectionService = (ISelectionService)MyDesignerHost.GetService(typeof(ISelectionService));
                    if (MySelectionService != null)
                    {
                        if (MySelectionService.GetComponentSelected(MyItem))
                        {
                            SolidBrush MyBrush = new SolidBrush(Color.FromArgb(128, Color.DarkGray));
                            MyGraphics.FillRectangle(MyBrush, MyItem.Bounds);
                            MyBrush.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the items of a group one under the other, from the given top, each as wide as the
        /// given width and as high as its item style says; a hidden item takes no room. Sets and
        /// returns the total height of the items.
        /// </summary>
        internal int LayoutItems(NLNavigationListGroup group, int left, int top, int width)
        {
            // Example: a button style height of 24, a separator style height of 8, and items
            // button, hidden, separator laid out from top 10 get Y values 10, 34 and 34. The
            // hidden item gets zero height, and the total is 32.
            int height = 0;
            foreach (NLNavigationListBaseItem item in group.Items)
            {
                int itemHeight = 0;
                // A hidden item still gets a Bounds, of zero height at the current position, so it
                // always has a rectangle at the right place in the stack.
                if (item.CanBePainted)
                {
                    itemHeight = item is NLNavigationListSeparatorItem ?
                        OwnerListBar.ItemStyle.SeparatorItemStyle.Height : OwnerListBar.ItemStyle.ButtonItemStyle.Height;
                }
                item.Bounds = new Rectangle(left, top + height, width, itemHeight);
                height += itemHeight;
            }
            // The total is also stored on the group, so later steps can read it without laying the
            // items out again.
            group.ItemsHeight = height;
            return height;
        }

        /// <summary>
        /// Counts the groups that take room in the list: the visible ones (all of them at design time).
        /// </summary>
        internal int GetShownGroupCount()
        {
            int count = 0;
            foreach (NLNavigationListGroup group in OwnerListBar.Groups)
            {
                // At design time hidden groups are counted too; for example, three groups with one
                // hidden count as 2 at run time and 3 in the designer.
                if (group.Visible || OwnerListBar.DesignMode)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Swaps ForwardSide and BackwardSide only when RightToLeft is Yes. None and Center are
        /// symmetric and come back unchanged, and Inherit is treated like No because it is not
        /// resolved here.
        /// </summary>
        private NLNavigationListSeparatorFadeStyles RTLFadeStyles(NLNavigationListSeparatorFadeStyles MyFadeStyle, RightToLeft MyRightToLeft)
        {
            if (MyRightToLeft == RightToLeft.Yes)
            {
                switch (MyFadeStyle)
                {
                    case NLNavigationListSeparatorFadeStyles.ForwardSide:
                        return NLNavigationListSeparatorFadeStyles.BackwardSide;

                    case NLNavigationListSeparatorFadeStyles.BackwardSide:
                        return NLNavigationListSeparatorFadeStyles.ForwardSide;
                }
            }
            return MyFadeStyle;
        }
    }
}
