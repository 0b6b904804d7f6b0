/*
 * Shows a vertical strip of collapsed entries built from a navigation item collection, scrolls it
 * with two arrow buttons, and turns a press-and-release on one entry into a click on the owning
 * list bar. Assigning Items rebuilds the entry list and lays it out. The scroll value lives in
 * 0..Maximum, and each change to it raises PScrollValueChanged, whose handler maps it to a pixel
 * offset and shifts all entries by the difference. Hover and pressed entries are kept in two
 * fields whose setters repaint. Each entry paints itself, while the background and arrows are
 * drawn by the renderer when one is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Hidden from the toolbox and the designer surface, so the control is created in code rather
    /// than dropped on a form.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ItemsCollapsedContainer : Control
    {
        #region ItemsCollapsedContainer Members - Instance Fields

        /// <summary>
        /// Source collection; entries in PItemsCollapsed take text, image and enabled state from it
        /// only when Items is assigned, so later changes to a source item show only after Items is
        /// assigned again.
        /// </summary>
        protected NLNavigationListItemCollection PItems;
        /// <summary>
        /// One entry per shown source item, in source order; layout, hit testing and painting all
        /// walk it front to back.
        /// </summary>
        protected List<ItemCollapsed> PItemsCollapsed;
        protected int PItemHeight;
        /// <summary>
        /// Entry pressed with the left button and not yet released; OnMouseUp compares it with the
        /// entry under the cursor on release.
        /// </summary>
        protected ItemCollapsed PMouseDownItem;
        /// <summary>
        /// Entry currently under the cursor, or null; changed only when the hovered entry differs,
        /// since its setter repaints.
        /// </summary>
        protected ItemCollapsed PMouseMoveItem;

        /// <summary>
        /// Only Y is used: the pixel offset by which all entries are currently shifted upward, 0
        /// meaning unscrolled.
        /// </summary>
        protected Rectangle PDisplayRectangle = Rectangle.Empty;
        /// <summary>
        /// Scroll position in 0..PMaximum rather than in pixels; OnScrollValueChanged converts it
        /// into the offset in PDisplayRectangle.Y.
        /// </summary>
        protected int PScrollValue;
        /// <summary>
        /// Content height in unscrolled pixels from GetMaxHeight, or 0 when no scrolling is needed.
        /// </summary>
        protected int PMaximum;
        /// <summary>
        /// Page size, set to the control's Height by UpdateScrollInformation and by each scroll
        /// step.
        /// </summary>
        protected int PLargeChange;

        /// <summary>
        /// Raised by every scroll change; the constructor hooks OnScrollValueChanged to it, and
        /// that handler is what actually moves the entries.
        /// </summary>
        protected EventHandler PScrollValueChanged;
        protected NLNavigationBarRenderer PRenderer;
        #endregion

        #region ItemsCollapsedContainer Members - Constructor
        public ItemsCollapsedContainer()
            : base()
        {
            // Same value as the setter's minimum, so the default already satisfies the clamp.
            PItemHeight = 40;
            // Hooked before any scrolling can happen; without it, scroll steps would change the
            // value but never move the entries.
            this.PScrollValueChanged += new EventHandler(this.OnScrollValueChanged);
            this.PItemsCollapsed = new List<ItemCollapsed>();

            // Double buffering with AllPaintingInWmPaint plus the empty OnPaintBackground leaves
            // all drawing to OnPaint; ResizeRedraw repaints on every resize so the bottom arrow
            // follows the new Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer |
                     ControlStyles.Selectable |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.UserMouse, true);

        }
        #endregion

        #region ItemsCollapsedContainer Members - Properties, Indexers

        #region ItemsCollapsedContainer Members - Properties, Expose Fields Properties

        /// <summary>
        /// Setting a renderer also pins ItemHeight at 30 and enables background and arrow drawing
        /// and the click forwarding in OnMouseUp.
        /// </summary>
        internal NLNavigationBarRenderer Renderer
        {
            get { return this.PRenderer; }
            set { this.PRenderer = value; }
        }
        internal bool NeedScrollingFeature
        {
            get
            {
                if ((this.PItemsCollapsed != null) && (this.PItemsCollapsed.Count > 0))
                {
                    // Either the expected height overflows, e.g. 6 entries at ItemHeight 30 in a
                    // 150-pixel control give 180 > 150, or the entries already reach past either
                    // edge; the edge tests keep this true after scrolling has shifted them.
                    int TotalExpectedHeight = this.PItemsCollapsed.Count * this.ItemHeight;
                    return ((TotalExpectedHeight > Height) || (this.PItemsCollapsed[this.PItemsCollapsed.Count - 1].Bottom > Height) || (this.PItemsCollapsed[0].Y < 0));
                }
                return false;
            }
        }
        internal bool NeedDownScrolling
        {
            get
            {
                // The down arrow is needed only while the last entry still reaches past the bottom
                // edge.
                return (this.NeedScrollingFeature &&
                        this.PItemsCollapsed[this.PItemsCollapsed.Count - 1].Bottom > Height);
            }
        }
        internal bool NeedUpScrolling
        {
            get
            {
                // The up arrow is needed only while the first entry is shifted above the top edge.
                return (this.NeedScrollingFeature &&
                        this.PItemsCollapsed[0].Y < 0);
            }
        }
        internal Rectangle DispRectangle
        {
            set { this.PDisplayRectangle = value; }
            get { return this.PDisplayRectangle; }
        }
        internal int Maximum
        {
            set { this.PMaximum = value; }
            get { return this.PMaximum; }
        }
        internal int ScrollValue
        {
            get { return this.PScrollValue; }
            set { this.PScrollValue = value; }
        }
        internal Rectangle UpArrowRectangle
        {
            get
            {
                // Stays empty when the arrow is not needed; Rectangle.Empty contains no point, so
                // OnMouseDown then falls through to entry hit testing.
                Rectangle UpArrowRectangle = Rectangle.Empty;

                if (this.NeedUpScrolling)
                {
                    // A 15-pixel square 2 pixels in from the right edge at the top; the locals
                    // shadow Width and Height, so only this.Width refers to the control.
                    int left = this.Width - 17;
                    int Top = 0;
                    int Width = 15;
                    int Height = 15;
                    UpArrowRectangle = new Rectangle(left, Top, Width, Height);
                }
                return UpArrowRectangle;
            }
        }
        internal Rectangle DownArrowRectangle
        {
            get
            {
                Rectangle DownArrowRectangle = Rectangle.Empty;
                if (this.NeedDownScrolling)
                {
                    int Height = 15;

                    int left = this.Width - 17;
                    // Sits 2 pixels above the bottom edge: with Height 200, Top is 183 and the
                    // square ends at 198.
                    int Top = this.Height - (Height + 2);
                    int Width = 15;
                    DownArrowRectangle = new Rectangle(left, Top, Width, Height);
                }
                return DownArrowRectangle;
            }
        }
        #endregion

        #region ItemsCollapsedContainer Members - Properties, public

        public NLNavigationListItemCollection Items
        {
            get { return this.PItems; }
            set
            {
                // Scroll state is cleared before the items change, so the new layout starts at
                // offset 0 and no old Maximum carries over.
                this.DispRectangle = Rectangle.Empty;
                this.PScrollValue = 0;
                this.ResetScrollingInformation();

                this.PItems = value;

                this.PItemsCollapsed.Clear();
                ItemCollapsed ItemObj = null;
                foreach (NLNavigationListBaseItem NLNavigationListItemObj in this.PItems)
                {
                    // A separator comes as an item without button item, text or image
                    NLNavigationListButtonItem NLNavigationListButtonItemObj = NLNavigationListItemObj as NLNavigationListButtonItem;
                    // Hidden button items get no entry and take no space; items that are not
                    // buttons still get one.
                    if (NLNavigationListButtonItemObj != null && !NLNavigationListButtonItemObj.Visible)
                        continue;
                    // An entry for a non-button item keeps a null Item, so OnMouseUp never
                    // forwards a click for it.
                    ItemObj = new ItemCollapsed(this);
                    if (NLNavigationListButtonItemObj != null)
                    {
                        ItemObj.Item = NLNavigationListButtonItemObj;
                        ItemObj.Text = NLNavigationListButtonItemObj.Text;
                        ItemObj.Image = NLNavigationListButtonItemObj.Image;
                        ItemObj.Enabled = NLNavigationListButtonItemObj.Enabled;
                    }
                    this.PItemsCollapsed.Add(ItemObj);
                }
                // Lays out from the first entry; with the offset just reset, entries start at y =
                // 0.
                this.ResetItemsBounds(null);
            }
        }
        public List<ItemCollapsed> ItemsList
        {
            get { return this.PItemsCollapsed; }
        }
        public int ItemHeight
        {
            get
            {
                // A renderer overrides both the stored value and the default of 40.
                if (this.Renderer != null)
                    return 30;
                return this.PItemHeight;
            }
            set
            {
                // Clamped to at least 40: setting 25 stores 40, setting 50 stores 50.
                if (value >= 40)
                    this.PItemHeight = value;
                else
                    this.PItemHeight = 40;
            }
        }
        internal ItemCollapsed MouseDownItem
        {
            set
            {
                this.PMouseDownItem = value;
                this.Invalidate();
            }
            get { return this.PMouseDownItem; }
        }
        internal ItemCollapsed MouseMoveItem
        {
            set
            {
                this.PMouseMoveItem = value;
                this.Invalidate();
            }
            get { return this.PMouseMoveItem; }

        }
        #endregion

        #endregion

        #region ItemsCollapsedContainer Members - Methods

        #region ItemsCollapsedContainer Members - Methods, private
        private void UpdateWhenResizing()
        {
            // Keeps the same relative position across a change in size: value 100 of Maximum 400
            // gives ratio 0.25, and a new Maximum of 600 turns it into 150. A Maximum of 0 leaves
            // the ratio at 0, sending the view back to the top.
            double ratio = 0.0;

            if (this.Maximum > 0)
                ratio = (double)this.PScrollValue / (double)this.Maximum;

            this.UpdateScrollInformation();
            this.ScrollValue = (int)Math.Round(ratio * this.Maximum);
            // Raised so the entries are actually moved to match the recomputed value.
            if (this.PScrollValueChanged != null)
                this.PScrollValueChanged(this, null);
        }
        #endregion

        #region ItemsCollapsedContainer Members - Methods, internal
        internal void ResetScrollingInformation()
        {
            this.PLargeChange = 0;
            this.Maximum = 0;
        }
        internal void UpdateScrollInformation()
        {
            if (this.NeedScrollingFeature)
            {
                // Page size is the visible height and the range is the full content height.
                this.PLargeChange = this.Height;
                this.Maximum = this.GetMaxHeight();
            }
            else
                this.ResetScrollingInformation();
        }
        internal int GetMaxHeight()
        {
            // Bottoms are read after the current shift, so adding the offset back gives the
            // unscrolled content height: bottoms up to 400 while shifted by 200 give 600. An empty
            // list yields just the offset.
            int MaxBottom = 0;
            foreach (ItemCollapsed ItemObj in this.PItemsCollapsed)
                MaxBottom = Math.Max(MaxBottom, ItemObj.Bottom);

            MaxBottom = MaxBottom + this.PDisplayRectangle.Y;
            return MaxBottom;

        }
        internal void ScrollIncrement()
        {
            // Refreshed on each step so a resize between steps is taken into account.
            this.PLargeChange = this.Height;
            // Increment the info value by the height.
            int newValue = this.PScrollValue + this.PLargeChange;

            // Clamped so repeated clicks stop at the end of the range.
            if (newValue > this.Maximum)
                newValue = this.Maximum;

            this.ScrollValue = newValue;

            if (PScrollValueChanged != null)
                this.PScrollValueChanged(this, null);
        }
        internal void ScrollDecrement()
        {
            this.PLargeChange = this.Height;
            // Decrement the info value by the height.
            int newValue = this.PScrollValue - this.PLargeChange;
            // Clamped so repeated clicks stop at the top.
            if (newValue < 0)
                newValue = 0;

            this.ScrollValue = newValue;

            if (PScrollValueChanged != null)
                this.PScrollValueChanged(this, null);
        }
        /// <summary>
        /// Positions the given entry's followers, or all entries when item is null, and returns the
        /// total height of the start entry and everything after it.
        /// </summary>
        internal int ResetItemsBounds(ItemCollapsed item)
        {
            int x = 1;
            int y_Position = 0;

            int Total_CollapsedItemsHeight = 0;

            if (item == null)
            {
                // Returns before indexing the first entry of an empty list.
                if (this.PItemsCollapsed.Count == 0)
                    return 0;

                // Keeps the current scroll offset while scrolling is in effect, so a relayout does
                // not jump back to the top.
                if (this.NeedScrollingFeature)
                    y_Position = (-this.DispRectangle.Top);

                item = this.PItemsCollapsed[0];
                item.X = x;
                item.Y = y_Position;
            }

            int H = 0;
            H = item.Height;
            Total_CollapsedItemsHeight = H;
            y_Position = y_Position + H;

            int j, i;
            // Entries after the start are stacked back to back at x = 1: heights 40, 40 and 40 at
            // offset 0 give Y values 0, 40 and 80 and a returned total of 120.
            for (j = this.PItemsCollapsed.IndexOf(item) + 1, i = this.PItemsCollapsed.Count; j < i; j++)
            {
                this.PItemsCollapsed[j].X = x;
                this.PItemsCollapsed[j].Y = y_Position;
                Total_CollapsedItemsHeight = Total_CollapsedItemsHeight + this.PItemsCollapsed[j].Height;
                y_Position = y_Position + this.PItemsCollapsed[j].Height;
            }
            return Total_CollapsedItemsHeight;
        }
        internal ItemCollapsed GetItemAt(Point point)
        {
            return this.GetItemAt(point.X, point.Y);
        }

        /// <summary>
        /// The first entry whose Bounds contain the point wins; null when the point hits no entry.
        /// </summary>
        internal ItemCollapsed GetItemAt(int x, int y)
        {
            ItemCollapsed ItemObj = null;

            int CountOfItem = this.PItemsCollapsed.Count;
            for (int i = 0; i < CountOfItem; i++)
            {
                ItemObj = this.PItemsCollapsed[i];
                if (ItemObj.Bounds.Contains(x, y))
                    return ItemObj;
            }

            return null;
        }

        #endregion

        #region ItemsCollapsedContainer Members - Methods, protected
        /// <summary>
        /// Left empty so the base control never erases the background; the renderer draws it in
        /// OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Background first, then entries, then arrows, so each layer draws over the previous
            // one.
            if (this.Renderer != null)
                this.Renderer.DrawCollapsedContainer(e.Graphics, this);

            foreach (ItemCollapsed ItemObj in this.PItemsCollapsed)
                ItemObj.OnPaint(e);

            this.DrawArrowButtons(e.Graphics);
        }
        internal void DrawArrowButtons(Graphics graphic)
        {
            if (this.Renderer != null)
                this.Renderer.DrawCollapsedContainerArrowButtons(graphic, this);

        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ItemCollapsed TmpCollapsedItem = null;
            TmpCollapsedItem = this.GetItemAt(e.Location);
            // Assigned only on change, because the setter invalidates and would otherwise repaint
            // on every mouse move.
            if (this.MouseMoveItem != TmpCollapsedItem)
                this.MouseMoveItem = TmpCollapsedItem;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the hover highlight when the cursor leaves the control.
            if (this.MouseMoveItem != null)
                this.MouseMoveItem = null;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ItemCollapsed TmpCollapsedItem = null;

            // Arrows are tested before entries, so a press inside an arrow square scrolls and
            // never presses an entry.
            Rectangle tRect = this.UpArrowRectangle;
            if (tRect.Contains(e.Location))
            {
                this.ScrollDecrement();
                // Entries have just moved under the cursor, so the old hover highlight no longer
                // matches.
                if (this.MouseMoveItem != null)
                    this.MouseMoveItem = null;
            }
            else if (this.DownArrowRectangle.Contains(e.Location))
            {
                this.ScrollIncrement();
                if (this.MouseMoveItem != null)
                    this.MouseMoveItem = null;
            }
            else
            {
                TmpCollapsedItem = this.GetItemAt(e.Location);
            }
            if (TmpCollapsedItem != null)
            {
                // A disabled entry ignores the press entirely.
                if (TmpCollapsedItem.Enabled == false)
                    return;

                // Only the left button marks an entry as pressed; other buttons do nothing here.
                if (e.Button == MouseButtons.Left)
                {
                    this.MouseDownItem = TmpCollapsedItem;
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Captured before clearing, since clearing repaints the entry as released and drops
            // the reference.
            ItemCollapsed TmpClickedItem = this.MouseDownItem;
            if (this.MouseDownItem != null)
                this.MouseDownItem = null;
            // Released over the item it was pressed on: the list tells its caller
            if (TmpClickedItem != null && TmpClickedItem.Item != null && this.GetItemAt(e.Location) == TmpClickedItem
                && this.Renderer != null && this.Renderer.OwnerListBar != null)
                this.Renderer.OwnerListBar.ClickItem(TmpClickedItem.Item);
        }
        #endregion

        #region ItemsCollapsedContainer Members - Methods, protected - Event Related
        protected void OnScrollValueChanged(object sender, EventArgs e)
        {
            int displayY = 0;

            if (Maximum != 0)
            {
                int max = this.Maximum;
                // Maps the value onto 0..(Maximum − page): Maximum 600, page 200 and value 300
                // give 0.5 × 400 = 200, so at the end of the range the last content pixel meets
                // the bottom edge.
                displayY = (int)Math.Round(((double)this.PScrollValue / (double)max) * (max - this.PLargeChange));
            }

            // Only the change since the last offset is applied, as entries already carry the
            // previous shift.
            int delta = displayY - this.PDisplayRectangle.Y;

            if (delta != 0)
            {
                Point tLocation = Point.Empty;
                foreach (ItemCollapsed ItemObj in this.PItemsCollapsed)
                {
                    tLocation = ItemObj.ItemLocation;
                    // A positive delta moves every entry up by the same amount, keeping their
                    // spacing.
                    tLocation.Y = tLocation.Y - delta;
                    ItemObj.ItemLocation = tLocation;
                }
                this.Invalidate();
                // Recorded after the move so the next delta is measured from this offset.
                this.PDisplayRectangle.Y = displayY;
            }
        }
        #endregion

        #endregion
    }
}
