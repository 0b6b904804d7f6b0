/*
 * Drives the strip shown while the navigation list is collapsed: it places itself under the
 * caption, tracks a hover and pressed paint state, and on a click inside it opens the selected
 * group's contents in a drop-down to its right. A container-type group lends its ItemsContainer
 * host to the drop-down, and the close handler gives it back to the list; other groups fill a
 * reused ItemsCollapsedContainer with their items. The move, up, leave and close handlers
 * invalidate the owner list only when the paint state changed, and painting is delegated to the
 * list's renderer when it is an NLNavigationBarRenderer.
 */
using System;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;
using System.Windows.Forms;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    public class NavigationCollapsedScreen
    {
        /// <summary>
        /// Fallback caption, returned only when no valid group is selected.
        /// </summary>
        protected string PCaption;
        protected NLNavigationList POwnerListBar;
        CollapseButtonPaintType PCSPType;
        /// <summary>
        /// Created once and reused for every item-group drop-down.
        /// </summary>
        protected ItemsCollapsedContainer PItemsCollapContainer;
        /// <summary>
        /// A new instance is made on each click inside Bounds that finds a selected group, and the
        /// close handler disposes it.
        /// </summary>
        internal NLAlertDropDownContainer PDropDownContainer;
        /// <summary>
        /// Host currently lent to the drop-down; it is null otherwise and is cleared when handed
        /// back.
        /// </summary>
        protected ListBarItemHost PDroppedItemHost;
        /// <summary>
        /// True from just before ShowDropDown until DropDownClosed runs; while it is set,
        /// OnMouseLeave keeps the current paint state.
        /// </summary>
        protected bool PDropDownContainerOpened;
        /// <summary>
        /// Constructor
        /// </summary>
        public NavigationCollapsedScreen(NLNavigationList Owner)
        {
            POwnerListBar = Owner;
            PItemsCollapContainer = new ItemsCollapsedContainer();
        }

        /// <summary>
        /// Get/Set the  caption of nav list in collapsed mode
        /// </summary>
        public string Caption
        {
            get
            {

                // The selected group's caption wins when the index is in range and the group is
                // non-null; for index -1, or index 2 in a two-group list, PCaption is returned.
                if (POwnerListBar != null)
                {
                    int LIndex = POwnerListBar.SelectedIndexGroup;
                    if (LIndex >= 0 && POwnerListBar.Groups.Count > LIndex)
                    {
                        NLNavigationListGroup LGroup = POwnerListBar.Groups[LIndex];
                        if (LGroup != null)
                            return LGroup.Caption;
                    }
                }

                return PCaption;
            }
            set
            {
                PCaption = value;
            }
        }

        /// <summary>
        /// Get/Set the Owner list bar instance
        /// </summary>
        public NLNavigationList OwnerListBar
        {
            get
            {
                return POwnerListBar;
            }
            set
            {
                POwnerListBar = value;
            }
        }

        /// <summary>
        /// Get/Set the Collapsed screen bounds
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                // Empty unless an owner exists and is collapsed, so every Contains test in the
                // mouse methods fails while the list is expanded or has no owner. Otherwise the
                // strip sits at x 0, just below the caption height, as wide as the collapsed width
                // and as tall as the selected group area.
                Rectangle LBounds = Rectangle.Empty;
                if (POwnerListBar != null && POwnerListBar.Collapsed == true)
                {
                    int LLeft = 0;
                    int LTop = NavigationCaption.DEF_CAPTION_HEIGHT;
                    int LWidth = POwnerListBar.NavigationModeCollapsedWidth;
                    int LHeight = POwnerListBar.SelectedGroupHeight;
                    LBounds = new Rectangle(LLeft, LTop, LWidth, LHeight );
                }
                return LBounds;
            }
        }

        internal CollapseButtonPaintType CollapButtPaintType
        {
            get
            {
                return PCSPType;
            }
            set
            {
                PCSPType = value;
            }
        }
        
        /// <summary>
        /// On Paint
        /// </summary>
        public virtual void OnPaint(Graphics graphic)
        {
            // Nothing is drawn when there is no owner or its renderer is of any other type.
            if (OwnerListBar != null)
                if (OwnerListBar.Renderer is NLNavigationBarRenderer)             
                    (OwnerListBar.Renderer as NLNavigationBarRenderer).DrawCollapsedScreen(graphic,this);
        }
        

        /// <summary>
        /// OnMouseDown
        /// </summary>
        public virtual void OnMouseDown(Point location)
        {
            // Bounds is empty without an owner, so POwnerListBar is never null inside this branch.
            if (Bounds.Contains(location))
            {
                CollapButtPaintType = CollapseButtonPaintType.Selected;
                NLNavigationListGroup LSelectedGroup = null;
                if (POwnerListBar.SelectedIndexGroup >= 0 && POwnerListBar.Groups.Count > POwnerListBar.SelectedIndexGroup)
                    LSelectedGroup = POwnerListBar.Groups[POwnerListBar.SelectedIndexGroup];
                if (LSelectedGroup != null)
                {
                    PDropDownContainer = new NLAlertDropDownContainer();
                    PDropDownContainer.ShadowType = DropDownShadowType.System;
                    PDropDownContainer.AnimationType = DropDownAnimationType.OnOpening;
                    PDropDownContainer.DropDownClosed += new EventHandler(DropDownContainer_DropDownClosed);
                    if (LSelectedGroup.ContainerType == NavigationListContainerTypes.Container)
                    {
                        if (LSelectedGroup.ItemsContainer == null)
                            return;
                        // The panel leaves the list for the drop-down; the close handler gives it back.
                        PDroppedItemHost = LSelectedGroup.ItemsContainer;
                        // The host is resized to a fixed 200-pixel width and the selected group's
                        // height before it is shown.
                        LSelectedGroup.ItemsContainer.Bounds = new Rectangle(0, 0, 200, OwnerListBar.SelectedGroupHeight);
                        // The collapsed list hid the panel (its client area is empty): the drop-down shows it, from its top
                        LSelectedGroup.ItemsContainer.Visible = true;
                        PDropDownContainerOpened = true;
                        PDropDownContainer.ShowDropDown(LSelectedGroup.ItemsContainer, GetDropDownLocation(),255);
                    }
                    else
                    {
                        PItemsCollapContainer.Renderer = (OwnerListBar.Renderer as NLNavigationBarRenderer);
                        PItemsCollapContainer.Items = LSelectedGroup.Items;
                        PItemsCollapContainer.Size = new Size(200, OwnerListBar.SelectedGroupHeight);
                        // Called after Items and Size are set, so scroll data is computed for the
                        // new content and height.
                        PItemsCollapContainer.UpdateScrollInformation();                        
                        PDropDownContainerOpened = true;
                        PDropDownContainer.ShowDropDown(PItemsCollapContainer, GetDropDownLocation(),255);
                    }
                }
            }

            // Repaints whether or not the click hit the strip; only the early return for a group
            // with no host skips it.
            if (this.POwnerListBar != null)
                this.POwnerListBar.Invalidate();

        }

        /// <summary>
        /// OnMouseMove
        /// </summary>
        public virtual void OnMouseMove(Point location)
        {
            // The previous state is kept so a repaint happens only on a change: entering the strip
            // turns Normal into MouseOver and invalidates once, and further moves inside do
            // nothing. A move also replaces Selected with MouseOver or Normal.
            CollapseButtonPaintType LCbPaintType = CollapButtPaintType;
            if (Bounds.Contains(location))
            {
                CollapButtPaintType = CollapseButtonPaintType.MouseOver;
            }
            else
            {
                CollapButtPaintType = CollapseButtonPaintType.Normal;
            }
            if (LCbPaintType != CollapButtPaintType)
            {
                if (POwnerListBar != null)
                    POwnerListBar.Invalidate();
            }
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        public void OnMouseUp(Point location)
        {            
            CollapseButtonPaintType LCbPaintType = CollapButtPaintType;
            CollapButtPaintType = CollapseButtonPaintType.Normal;
            if (LCbPaintType != CollapButtPaintType)
            {
                if (POwnerListBar != null)
                    POwnerListBar.Invalidate();
            }
        }
        /// <summary>
        /// OnMouseLeave
        /// </summary>
        public void OnMouseLeave(EventArgs e)
        {            
            // While the drop-down is open the state is left as it is, so the strip stays painted
            // as Selected after the pointer leaves the list.
            if (PDropDownContainer == null || !PDropDownContainerOpened)
            {
                CollapseButtonPaintType LCbPaintType = CollapButtPaintType;
                CollapButtPaintType = CollapseButtonPaintType.Normal;
                if (LCbPaintType != CollapButtPaintType)
                {
                    if (POwnerListBar != null)
                        POwnerListBar.Invalidate();
                }
            }
        }

        #region Internal methods
        
        /// <summary>
        /// Top-right corner of Bounds in screen coordinates, so the drop-down opens against the
        /// strip's right edge; an owner list is required.
        /// </summary>
        internal virtual Point GetDropDownLocation()
        {
            Rectangle LBounds = Bounds;
            return POwnerListBar.PointToScreen(new Point(LBounds.Right, LBounds.Top));
        }


        #endregion

        /// <summary>
        /// Closes the drop-down, if it is open.
        /// </summary>
        internal void CloseDropDown()
        {
            if (PDropDownContainer != null && PDropDownContainerOpened)
                PDropDownContainer.CloseDropDown();
        }

        /// <summary>
        /// Disposes the drop-down that raised the event, clears the open flag, returns any lent
        /// host to the list, and then resets the paint state to Normal.
        /// </summary>
        protected void DropDownContainer_DropDownClosed(object sender, EventArgs e)
        {
            ((NLAlertDropDownContainer)sender).Dispose();
            PDropDownContainerOpened = false;
            if (PDroppedItemHost != null && POwnerListBar != null)
            {
                // The panel goes back to the list once the drop-down has finished closing
                ListBarItemHost LItemHost = PDroppedItemHost;
                // The field is cleared now and the host kept in a local, because the queued
                // delegate runs later and the field may change by then.
                PDroppedItemHost = null;
                // BeginInvoke queues the re-add on the list's message loop, so the host is added
                // back only after the current close processing has returned.
                POwnerListBar.BeginInvoke((MethodInvoker)delegate
                {
                    POwnerListBar.Controls.Add(LItemHost);
                    POwnerListBar.DoRefresh();
                });
            }
            CollapseButtonPaintType LCbPaintType = CollapButtPaintType;
            CollapButtPaintType = CollapseButtonPaintType.Normal;
            if (LCbPaintType != CollapButtPaintType)
            {
                if (POwnerListBar != null)
                    POwnerListBar.Invalidate();
            }


        }


    }
}
