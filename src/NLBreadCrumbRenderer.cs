/*
 * Paints a breadcrumb bar for its owner control: the selected item's image at one edge, a button
 * with two chevrons when path items are hidden, and each crumb item with its state-dependent
 * background, border lines, text and drop-down arrow. Layout comes from the owner's client
 * rectangle and item bounds, and ArrowsRectangle is computed from ImageRectangle, so the
 * hidden-items button moves with the image. DrawCrumbBarBackground draws the image and button and
 * calls DrawHiddenArrows. DrawItem is called once per item and calls DrawItemArrow for items with
 * children. Each paint clones the owner's style objects, applies hover, pressed or highlight
 * overrides to the clones, and disposes them afterwards.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    //******
	internal class NLBreadCrumbRenderer
	{
        //******
		protected NLBreadCrumb POwnerCrumbBar;
		/// <summary>
		/// Dark and light color pairs for the normal, hover and selected states; the constructor
		/// sets their starting values and the public properties below read and replace them.
		/// </summary>
		protected Color PGradientItemDark;
		protected Color PGradientItemLight;
        protected Color PGradientItemHoverDark;
        protected Color PGradientItemHoverLight;
        protected Color PGradientItemSelectedDark;
        protected Color PGradientItemSelectedLight;

        //******
		public NLBreadCrumbRenderer(NLBreadCrumb parent)
		{
			// The owner may be null; the rectangle properties, DrawCrumbBarBackground, DrawItem
			// and DrawItemArrow check it first, and DrawHiddenArrows is only reached from inside
			// such a check.
			this.POwnerCrumbBar = parent;
            this.PGradientItemDark = Color.FromArgb(140, 193, 178);
            this.PGradientItemLight = Color.FromArgb(207, 240, 234);
            this.PGradientItemHoverDark = Color.FromArgb(91, 192, 247);
            this.PGradientItemHoverLight = Color.FromArgb(220, 255, 255);
            this.PGradientItemSelectedDark = Color.FromArgb(21, 150, 239);
            this.PGradientItemSelectedLight = Color.FromArgb(148, 230, 251);
        }

        //******
        public NLBreadCrumb OwnerCrumbBar
        {
            // Both layout rectangles are recomputed on every read, so assigning a new owner
            // changes them from the next read.
            get { return this.POwnerCrumbBar; }
            set { this.POwnerCrumbBar = value; }
        }

        //******
        public Rectangle ImageRectangle
        {
            get
            {
                // Stays Empty unless there is an owner and its selected item has an image;
                // ArrowsRectangle relies on this Empty value to place its button at the control's
                // edge.
                Rectangle r = Rectangle.Empty;
                // The selected item's Image object must itself be non-null, because HasImage is
                // read from it directly.
                if ((this.POwnerCrumbBar != null) && (this.POwnerCrumbBar.SelectedItem != null)
                        && this.POwnerCrumbBar.SelectedItem.Image.HasImage)
                {
                    // A 26-pixel-wide slot with a 2-pixel margin. For a client rectangle
                    // (0,0,300,24) this gives (2,2,26,20) left to right and (272,2,26,20) right to
                    // left, where 300 - 28 = 272 leaves the same 2-pixel gap at the right edge.
                    Rectangle cr = this.POwnerCrumbBar.ClientRectangle;
                    if (this.POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
                    { r = new Rectangle(cr.Right - (28), cr.Top + 2, 26, cr.Height - 4); }
                    else
                    { r = new Rectangle(cr.Left + 2, cr.Top + 2, 26, cr.Height - 4); }
                }

                return r;
            }
        }

        //******
        public Rectangle ArrowsRectangle
        {
            get
            {
                // Stays Empty only when there is no owner; otherwise a 14-pixel-wide button is
                // produced even if no path items are hidden.
                Rectangle r = Rectangle.Empty;
                if (this.POwnerCrumbBar != null)
                {
                    // Left to right with the image at (2,2,26,20), ri.Right is 28 and the button
                    // is (29,1,14,22). Without an image, Rectangle.Empty.Right is 0 and the button
                    // starts at x = 1. Right to left with the image at x = 272 the button spans
                    // 257 to 271. Without an image it spans 285 to 299 in a 300-pixel control.
                    Rectangle ri = this.ImageRectangle;
                    Rectangle cr = this.POwnerCrumbBar.ClientRectangle;
                    // Without an image the button sits at the control's edge, as it does left to right.
                    if (this.POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
                    { r = new Rectangle((ri.IsEmpty ? cr.Right : ri.Left) - 15, cr.Top + 1, 14, cr.Height - 2); }
                    else
                    { r = new Rectangle(ri.Right + 1, cr.Top + 1, 14, cr.Height - 2); }
                }

                return r;
            }
        }

        //******
        public Color GradientItemNormalDark
        {
            get { return PGradientItemDark; }
            set { PGradientItemDark = value; }
        }

        //******
        public Color GradientItemNormalLight
        {
            get { return PGradientItemLight; }
            set { PGradientItemLight = value; }
        }

        //******
        public Color GradientItemHoverDark
        {
            get { return PGradientItemHoverDark; }
            set { PGradientItemHoverDark = value; }
        }

        //******
        public Color GradientItemHoverLight
        {
            get { return PGradientItemHoverLight; }
            set { PGradientItemHoverLight = value; }
        }

        //******
        public Color GradientItemSelectedDark
        {
            get { return PGradientItemSelectedDark; }
            set { PGradientItemSelectedDark = value; }
        }

        //******
        public Color GradientItemSelectedLight
        {
            get { return PGradientItemSelectedLight; }
            set { PGradientItemSelectedLight = value; }
        }

        //******
        /// <summary>
        /// Draw the corresponding NLBreadCrumb background
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        public void DrawCrumbBarBackground(PaintEventArgs e)
        {
            // Draws the selected item's image and, when some path items are hidden, the button
            // that gives access to them; crumb items themselves are drawn separately through
            // DrawItem.
            Graphics MyGraphics = e.Graphics;

            if (this.POwnerCrumbBar != null)
            {
                //******
                if ((this.POwnerCrumbBar.SelectedItem != null) && this.POwnerCrumbBar.SelectedItem.Image.HasImage)
                {
                    // The image is fetched on every paint, and its own pixel size is used rather
                    // than the slot size.
                    Image MyItemImage = this.POwnerCrumbBar.SelectedItem.Image.GetImage();
                    Rectangle MyItemImageRectangle = new Rectangle(0, 0, MyItemImage.Width, MyItemImage.Height);
                    // Centres the image in ImageRectangle with integer division: a 16x16 image in
                    // (2,2,26,20) is drawn at (2 + 10/2, 2 + 4/2) = (7,4). The image is not
                    // scaled, so one larger than the slot gets a negative offset and spills past
                    // the slot's edges.
                    MyGraphics.DrawImage(MyItemImage, this.ImageRectangle.X +
                            ((this.ImageRectangle.Width - MyItemImageRectangle.Width) / 2),
                            this.ImageRectangle.Y + ((this.ImageRectangle.Height - MyItemImageRectangle.Height) / 2),
                            MyItemImageRectangle.Width, MyItemImageRectangle.Height);
                }

                //******
                if (this.POwnerCrumbBar.HiddenPathItems.Count > 0)
                {
                    // The button area is taken from ArrowsRectangle, so it sits beside the image
                    // when there is one.
                    Rectangle HiddenArrowsArea = this.ArrowsRectangle;
                    ControlStates CrumbArrowsState = ControlStates.Normal;

                    // State overrides go onto a clone rather than onto the owner's shared
                    // ItemStyle; the clone, the border helper and the pen are disposed at the end
                    // of this block.
                    PaintStyle MyBackgroundPaintStyle = (PaintStyle)POwnerCrumbBar.ItemStyle.BackgroundStyle.Clone();
                    BorderStyle MyBorderStyle = new BorderStyle();
                    Pen PenBorder = new Pen(POwnerCrumbBar.ItemStyle.BorderColor);

                    // Any paint type other than Hovered or Clicked keeps the Normal state with the
                    // base background and border color.
                    switch (this.POwnerCrumbBar.HiddenArrowsPaintType)
                    {
                        case (HiddenArrowsPaintTypes.Hovered):
                            {
                                POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.UpdatePaintStyle(MyBackgroundPaintStyle);
                                // Color.Empty in a state style means no override, so the base
                                // border color from ItemStyle is kept.
                                if (POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.BorderColor != Color.Empty)
                                { PenBorder.Color = POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.BorderColor; }

                                CrumbArrowsState = ControlStates.Hover;
                                break;
                            }
                        case (HiddenArrowsPaintTypes.Clicked):
                            {
                                // Pressed mirrors the hover case, using PressedStyle for the
                                // background, border and state.
                                POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.UpdatePaintStyle(MyBackgroundPaintStyle);
                                if (POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.BorderColor != Color.Empty)
                                { PenBorder.Color = POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.BorderColor; }

                                CrumbArrowsState = ControlStates.Pressed;
                                break;
                            }
                    }

                    // Under Office2007 and Office2003 nothing is painted behind the button in the
                    // Normal state, so only its edge lines and chevrons appear; Classic always
                    // paints the possibly overridden style. Any other visual style paints no
                    // background.
                    switch (this.POwnerCrumbBar.ItemVisualStyle)
                    {
                        case (ControlVisualStyles.Office2007):
                            {
                                if (CrumbArrowsState != ControlStates.Normal)
                                {
                                    MyBackgroundPaintStyle.PaintOffice2007Background(MyGraphics, HiddenArrowsArea,
                                            POwnerCrumbBar.ItemOffice2007Scheme, Office2007BackgroundItem.Button, CrumbArrowsState);
                                    // In the themed styles the scheme's border color replaces any
                                    // border color taken from HoverStyle or PressedStyle above.
                                    PenBorder.Color = MyBorderStyle.GetOffice2007BorderColor(POwnerCrumbBar.ItemOffice2007Scheme, CrumbArrowsState);
                                }

                                break;
                            }

                        case (ControlVisualStyles.Office2003):
                            {
                                if (CrumbArrowsState != ControlStates.Normal)
                                {
                                    MyBackgroundPaintStyle.PaintOffice2003(MyGraphics, HiddenArrowsArea,
                                            POwnerCrumbBar.Office2003Scheme, CrumbArrowsState);
                                    // Office2003 uses the fixed menu border color for both hover
                                    // and pressed.
                                    PenBorder.Color = Office2003Colors.MenuBorder;
                                }

                                break;
                            }

                        case (ControlVisualStyles.Classic):
                            { MyBackgroundPaintStyle.Paint(MyGraphics, HiddenArrowsArea); break; }
                    }

                    // Only the left and right vertical edges are drawn; the top and bottom of the
                    // button stay open.
                    MyGraphics.DrawLine(PenBorder, HiddenArrowsArea.Left, HiddenArrowsArea.Top,
                            HiddenArrowsArea.Left, HiddenArrowsArea.Bottom);
                    MyGraphics.DrawLine(PenBorder, HiddenArrowsArea.Right, HiddenArrowsArea.Top,
                            HiddenArrowsArea.Right, HiddenArrowsArea.Bottom);
                    // The chevrons are drawn after the background and edges so they sit on top;
                    // DrawHiddenArrows reads ArrowsRectangle again rather than taking it as an
                    // argument.
                    this.DrawHiddenArrows(MyGraphics, CrumbArrowsState);

                    MyBackgroundPaintStyle.Dispose();
                    MyBorderStyle.Dispose();
                    PenBorder.Dispose();
                }
            }
        }

        //******
        private void DrawHiddenArrows(Graphics MyGraphics, ControlStates MyItemState)
        {
            // Draws two open three-point chevrons 2 pixels apart, centred in the button. The pen
            // uses the base arrow color, replaced by the hover or pressed arrow color when that
            // one is not Color.Empty.
            Rectangle rHidden = this.ArrowsRectangle;

            Pen ArrowPen = new Pen(POwnerCrumbBar.ItemStyle.ArrowColor);
            switch (MyItemState)
            {
                case (ControlStates.Hover):
                    {
                        if (POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.ArrowColor != Color.Empty)
                        { ArrowPen.Color = POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.ArrowColor; }
                        break;
                    }
                case (ControlStates.Pressed):
                    {
                        if (POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.ArrowColor != Color.Empty)
                        { ArrowPen.Color = POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.ArrowColor; }
                        break;
                    }
            }

            // For the button (29,1,14,22) the chevron tips sit at x = 29 + 7 - 1 = 35 and x = 37,
            // with y = 1 + 11 = 12.
            int iArrowLeftXPosition = rHidden.Left + (rHidden.Width / 2) - 1;
            int iArrowRightXPosition = rHidden.Left + (rHidden.Width / 2) + 1;
            int iArrowsYPosition = rHidden.Top + (rHidden.Height / 2);
            Point[] LeftArrowPoints = new Point[3];
            Point[] RightArrowPoints = new Point[3];
            // Right to left, the chevrons point right, toward the button's side of the bar; left
            // to right they point left. With the example numbers, the left chevron left to right
            // is (36,10), (34,12), (36,14).
            if (POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
            {
                LeftArrowPoints[0] = new Point(iArrowLeftXPosition - 1, iArrowsYPosition - 2);
                LeftArrowPoints[1] = new Point(iArrowLeftXPosition + 1, iArrowsYPosition + 0);
                LeftArrowPoints[2] = new Point(iArrowLeftXPosition - 1, iArrowsYPosition + 2);
                // Each branch draws the first chevron itself, while the second is drawn once after
                // the branch; both use the same pen.
                MyGraphics.DrawLines(ArrowPen, LeftArrowPoints);

                RightArrowPoints[0] = new Point(iArrowRightXPosition - 1, iArrowsYPosition - 2);
                RightArrowPoints[1] = new Point(iArrowRightXPosition + 1, iArrowsYPosition + 0);
                RightArrowPoints[2] = new Point(iArrowRightXPosition - 1, iArrowsYPosition + 2);
            }
            else
            {
                LeftArrowPoints[0] = new Point(iArrowLeftXPosition + 1, iArrowsYPosition - 2);
                LeftArrowPoints[1] = new Point(iArrowLeftXPosition - 1, iArrowsYPosition + 0);
                LeftArrowPoints[2] = new Point(iArrowLeftXPosition + 1, iArrowsYPosition + 2);
                MyGraphics.DrawLines(ArrowPen, LeftArrowPoints);

                RightArrowPoints[0] = new Point(iArrowRightXPosition + 1, iArrowsYPosition - 2);
                RightArrowPoints[1] = new Point(iArrowRightXPosition - 1, iArrowsYPosition + 0);
                RightArrowPoints[2] = new Point(iArrowRightXPosition + 1, iArrowsYPosition + 2);
            }
            MyGraphics.DrawLines(ArrowPen, RightArrowPoints);

            ArrowPen.Dispose();
        }

        //******
        /// <summary>
        /// Draw the corresponding item for the NLBreadCrumb
        /// </summary>
        /// <param name="MyGraphics">Graphics</param>
        /// <param name="item">NLBreadCrumbItem</param>
        public void DrawItem(Graphics MyGraphics, NLBreadCrumbItem item)
        {
            // The item must not be null, since its Bounds are read at once. The item is painted in
            // order: background, vertical border lines, an optional separator, an optional partial
            // highlight, text, then the arrow.
            if (this.POwnerCrumbBar != null)
            {
                Rectangle rItem = item.Bounds;

                PaintStyle rPaintStyle = (PaintStyle)POwnerCrumbBar.ItemStyle.BackgroundStyle.Clone();
                TextStyle rTextStyle = (TextStyle)POwnerCrumbBar.ItemStyle.TextStyle.Clone();
                BorderStyle rBorder = new BorderStyle();
                Pen rPen = new Pen(POwnerCrumbBar.ItemStyle.BorderColor);
                ControlStates MyItemState = ControlStates.Normal;
                // Full and partial hover both take the hover style for the whole item; Clicked
                // takes the pressed style, and any other paint type stays Normal.
                switch (item.PaintType)
                {
                    case ItemPaintTypes.FullHovered:
                    case ItemPaintTypes.PartiallyHovered:
                        {
                            POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.UpdatePaintStyle(rPaintStyle);
                            POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.UpdateTextStyle(rTextStyle);
                            if (POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.BorderColor != Color.Empty)
                            { rPen.Color = POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.BorderColor; }

                            MyItemState = ControlStates.Hover;
                            break;
                        }
                    case ItemPaintTypes.Clicked:
                        {
                            POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.UpdatePaintStyle(rPaintStyle);
                            POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.UpdateTextStyle(rTextStyle);
                            if (POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.BorderColor != Color.Empty)
                            { rPen.Color = POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.BorderColor; }

                            MyItemState = ControlStates.Pressed;
                            break;
                        }
                }

                //******
                Rectangle rHighlightItem;
                // The visual style is kept in a local because the partial-hover branch switches on
                // it again.
                ControlVisualStyles MyVisualStyle = POwnerCrumbBar.ItemVisualStyle;
                switch (MyVisualStyle)
                {
                    case (ControlVisualStyles.Office2007):
                        {
                            if (MyItemState != ControlStates.Normal)
                            {
                                // As with the hidden-items button, the themed styles paint a
                                // background only for hover or pressed and then replace the border
                                // color with the scheme's color.
                                rPaintStyle.PaintOffice2007Background(MyGraphics, rItem,
                                        POwnerCrumbBar.ItemOffice2007Scheme, Office2007BackgroundItem.Button, MyItemState);
                                rPen.Color = rBorder.GetOffice2007BorderColor(POwnerCrumbBar.ItemOffice2007Scheme, MyItemState);
                            }

                            break;
                        }

                    case (ControlVisualStyles.Office2003):
                        {
                            if (MyItemState != ControlStates.Normal)
                            {
                                rPaintStyle.PaintOffice2003(MyGraphics, rItem,
                                        POwnerCrumbBar.Office2003Scheme, MyItemState);
                                rPen.Color = Office2003Colors.MenuBorder;
                            }

                            break;
                        }

                    case (ControlVisualStyles.Classic):
                        { rPaintStyle.Paint(MyGraphics, rItem); break; }
                }

                // Only vertical edges are drawn, matching the hidden-items button, so neighbouring
                // items share visible dividers.
                MyGraphics.DrawLine(rPen, new Point(rItem.Left, rItem.Top), new Point(rItem.Left, rItem.Bottom));
                MyGraphics.DrawLine(rPen, new Point(rItem.Right, rItem.Top), new Point(rItem.Right, rItem.Bottom));
                // Items with children get a separator that sets off an ArrowZoneWidth-wide zone at
                // the trailing edge: on the right left to right, on the left right to left. For
                // bounds from 100 to 160 left to right, the line is at 160 - ArrowZoneWidth.
                if (item.Items.Count > 0)
                {
                    if (POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
                    {
                        MyGraphics.DrawLine(rPen, new Point(rItem.Left + NLBreadCrumb.ArrowZoneWidth, rItem.Top), new Point(rItem.Left + NLBreadCrumb.ArrowZoneWidth, rItem.Bottom));
                    }
                    else
                    {
                        MyGraphics.DrawLine(rPen, new Point(rItem.Right - NLBreadCrumb.ArrowZoneWidth, rItem.Top), new Point(rItem.Right - NLBreadCrumb.ArrowZoneWidth, rItem.Bottom));
                    }
                }

                // A partially hovered item has already been painted whole with the hover style.
                // Here only the text part, which is everything outside the arrow zone, is
                // repainted with HighlightStyle, so the arrow zone keeps the hover look.
                if (item.PaintType == ItemPaintTypes.PartiallyHovered)
                {
                    rHighlightItem = Rectangle.Empty;
                    if (POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
                    { rHighlightItem = new Rectangle(rItem.Left + NLBreadCrumb.ArrowZoneWidth, rItem.Top, rItem.Width - NLBreadCrumb.ArrowZoneWidth, rItem.Height); }
                    else
                    { rHighlightItem = new Rectangle(rItem.Left, rItem.Top, rItem.Width - NLBreadCrumb.ArrowZoneWidth, rItem.Height); }

                    // The hover-modified clones are disposed before new clones are taken, so that
                    // hover overrides do not carry into the highlight and the replaced objects are
                    // not left undisposed.
                    rPaintStyle.Dispose();
                    rTextStyle.Dispose();

                    rPaintStyle = (PaintStyle)POwnerCrumbBar.ItemStyle.BackgroundStyle.Clone();
                    rTextStyle = (TextStyle)POwnerCrumbBar.ItemStyle.TextStyle.Clone();

                    POwnerCrumbBar.ItemStyle.StateStyles.HighlightStyle.UpdatePaintStyle(rPaintStyle);
                    POwnerCrumbBar.ItemStyle.StateStyles.HighlightStyle.UpdateTextStyle(rTextStyle);

                    // In this branch MyItemState is always Hover, because PartiallyHovered is
                    // handled by the hover case, so the Normal checks below always pass. The
                    // background is painted with the Highlight state, while the Office2007 border
                    // color still follows Hover.
                    switch (MyVisualStyle)
                    {
                        case (ControlVisualStyles.Office2007):
                            {
                                if (MyItemState != ControlStates.Normal)
                                {
                                    rPaintStyle.PaintOffice2007Background(MyGraphics, rHighlightItem,
                                            POwnerCrumbBar.ItemOffice2007Scheme, Office2007BackgroundItem.Button, ControlStates.Highlight);
                                    rPen.Color = rBorder.GetOffice2007BorderColor(POwnerCrumbBar.ItemOffice2007Scheme, MyItemState);
                                }

                                break;
                            }

                        case (ControlVisualStyles.Office2003):
                            {
                                if (MyItemState != ControlStates.Normal)
                                {
                                    rPaintStyle.PaintOffice2003(MyGraphics, rHighlightItem, POwnerCrumbBar.Office2003Scheme, ControlStates.Highlight);
                                    rPen.Color = Office2003Colors.MenuBorder;
                                }

                                break;
                            }

                        case (ControlVisualStyles.Classic):
                            { rPaintStyle.Paint(MyGraphics, rHighlightItem); break; }
                    }

                    // Redraws the highlight's left edge: right to left this falls on the
                    // arrow-zone separator, and left to right it matches the item's left border.
                    MyGraphics.DrawLine(rPen, new Point(rHighlightItem.Left, rHighlightItem.Top), new Point(rHighlightItem.Left, rHighlightItem.Bottom));

                    // The text is painted after the highlight so it is not covered. It uses the
                    // full item bounds, as in the other branch, and only the text style differs.
                    rTextStyle.PaintWithText(MyGraphics, rItem, POwnerCrumbBar.RightToLeft, item.Text);
                }
                else { rTextStyle.PaintWithText(MyGraphics, rItem, POwnerCrumbBar.RightToLeft, item.Text); }

                // The arrow is drawn last, over the background and text, and only for items that
                // have children, which are the same items that get a separator.
                if (item.Items.Count > 0)
                { this.DrawItemArrow(MyGraphics, item, MyItemState); }

                rPaintStyle.Dispose();
                rTextStyle.Dispose();
                rBorder.Dispose();
                rPen.Dispose();
            }
        }

        //******
        private void DrawItemArrow(Graphics graphic, NLBreadCrumbItem item, ControlStates MyItemState)
        {
            // Fills a small triangle centred in the item's arrow zone, using the base arrow color
            // or the hover or pressed override when that is not Color.Empty. Unlike the
            // hidden-items chevrons, this one is filled with a brush.
            if (this.POwnerCrumbBar != null)
            {
                SolidBrush ArrowBrush = new SolidBrush(POwnerCrumbBar.ItemStyle.ArrowColor);
                switch (MyItemState)
                {
                    case (ControlStates.Hover):
                        {
                            if (POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.ArrowColor != Color.Empty)
                            { ArrowBrush.Color = POwnerCrumbBar.ItemStyle.StateStyles.HoverStyle.ArrowColor; }
                            break;
                        }
                    case (ControlStates.Pressed):
                        {
                            if (POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.ArrowColor != Color.Empty)
                            { ArrowBrush.Color = POwnerCrumbBar.ItemStyle.StateStyles.PressedStyle.ArrowColor; }
                            break;
                        }
                }

                // The arrow zone is the ArrowZoneWidth-wide strip at the trailing edge, on the
                // same side as the separator drawn in DrawItem.
                Rectangle rItem = item.Bounds;
                Rectangle rArrow = Rectangle.Empty;
                if (POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
                { rArrow = new Rectangle(rItem.Left, rItem.Top, NLBreadCrumb.ArrowZoneWidth, rItem.Height); }
                else
                { rArrow = new Rectangle(rItem.Right - NLBreadCrumb.ArrowZoneWidth, rItem.Top, NLBreadCrumb.ArrowZoneWidth, rItem.Height); }
                int posx = ((rArrow.Width / 2) + rArrow.Left);
                int posy = ((rArrow.Height / 2) + rArrow.Top);
                Point[] MyPoints = new Point[3];
                // This condition amounts to "unless this item was pressed and its menu is open".
                // In that case the triangle points down; otherwise it points toward the trailing
                // edge.
                if ((this.POwnerCrumbBar.MouseDownItem != item) || ((this.POwnerCrumbBar.MouseDownItem == item)
                        && !this.POwnerCrumbBar.MenuDisplayed))
                {
                    if (POwnerCrumbBar.RightToLeft == RightToLeft.Yes)
                    {
                        MyPoints[0] = new Point(posx + 2, posy - 4);
                        MyPoints[1] = new Point(posx - 2, posy + 0);
                        MyPoints[2] = new Point(posx + 2, posy + 4);
                    }
                    else
                    {
                        // With a zone centre of (150,12), the left-to-right triangle is (148,8),
                        // (152,12), (148,16), pointing right. The right-to-left points mirror it
                        // to point left.
                        MyPoints[0] = new Point(posx - 2, posy - 4);
                        MyPoints[1] = new Point(posx + 2, posy + 0);
                        MyPoints[2] = new Point(posx - 2, posy + 4);
                    }
                }
                else
                {
                    // The open-menu triangle is wider than it is tall: (146,10), (154,10),
                    // (150,14) for the same centre.
                    MyPoints[0] = new Point(posx - 4, posy - 2);
                    MyPoints[1] = new Point(posx + 4, posy - 2);
                    MyPoints[2] = new Point(posx + 0, posy + 2);
                }

                graphic.FillPolygon(ArrowBrush, MyPoints);

                ArrowBrush.Dispose();
            }
        }
	}
} 
