/*
 * Defines an entry of a navigation list group with an image, text, an enabled flag and a
 * visibility flag. Changing Image or Text repaints the surface the group draws on: the group's
 * ItemsContainer for a Container-type group, otherwise the list bar that owns the group. Changing
 * Visible asks the owning group to rebuild its item list. Painting runs through OnPaint, which
 * drops items that CanBePainted rejects and hands the rest to the list bar's renderer.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents a NavigationList Item
    /// </summary>
    public class NLNavigationListButtonItem : NLNavigationListBaseItem
    {
        #region "Constructors"

        /// <summary>
        /// Constructor of class NLNavigationListButtonItem
        /// </summary>
        public NLNavigationListButtonItem()
        {

        }

        /// <summary>
        /// Constructor of class NLNavigationListButtonItem
        /// </summary>
        /// <param name="container"></param>
        public NLNavigationListButtonItem(IContainer container)
        {
            // Registers the item with the given container. A null argument throws here, because
            // Add is called on it.
            container.Add(this);
        }

        #endregion

        #region "Fields"

        internal const int DEF_EMPTY_WIDTH = 20;

        /// <summary>
        /// Stored only. The Enabled setter neither repaints nor notifies the group.
        /// </summary>
        protected bool PEnabled = true;

        /// <summary>
        /// Indicates wether the item is enabled
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates wether the item is enabled")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Enabled
        {
            get
            {
                return PEnabled;
            }
            set
            {
                PEnabled = value;
            }
        }

        protected Image PImage = null;

        /// <summary>
        /// The images that will be displayed on the item
        /// </summary>
        [Category("Data")]
        [Description("The image that will be displayed on the item")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image Image
        {
            get
            {
                return PImage;
            }
            set
            {
                // The field is set before the repaint, so the redraw sees the new image.
                PImage = value;

                // With no owner collection, or a collection with no group, the image is stored and
                // nothing is repainted.
                if ((POwnerCollection != null) && 
                    (POwnerCollection.OwnerGroup != null))
                {
                    // A Container-type group repaints its own ItemsContainer. Every other type
                    // repaints the whole OwnerListBar. If the chosen target is null, no repaint
                    // happens.
                    if (POwnerCollection.OwnerGroup.ContainerType == NavigationListContainerTypes.Container)
                    {
                        if (POwnerCollection.OwnerGroup.ItemsContainer != null)
                        {
                            POwnerCollection.OwnerGroup.ItemsContainer.Invalidate();
                        }
                    }
                    else
                    {
                        if (POwnerCollection.OwnerGroup.OwnerListBar != null)
                        {
                            POwnerCollection.OwnerGroup.OwnerListBar.Invalidate();
                        }
                    }
                }
            }
        }
        protected string PText;

        /// <summary>
        /// The text that will be displayed on the item
        /// </summary>
        [DefaultValue("")]
        [Category("Appearance")]
        [Description("The text that will be displayed on the item")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Text
        {
            get
            {
                return PText;
            }
            set
            {
                // As with Image, the field is set before the repaint so the redraw uses the new
                // text.
                PText = value;

                // Routing is the same as in the Image setter: the ItemsContainer for a
                // Container-type group, otherwise the list bar. Missing owners or targets mean the
                // text is only stored.
                if ((POwnerCollection != null) &&
                    (POwnerCollection.OwnerGroup != null))
                {
                    if (POwnerCollection.OwnerGroup.ContainerType == NavigationListContainerTypes.Container)
                    {
                        if (POwnerCollection.OwnerGroup.ItemsContainer != null)
                        {
                            POwnerCollection.OwnerGroup.ItemsContainer.Invalidate();
                        }
                    }
                    else
                    {
                        if (POwnerCollection.OwnerGroup.OwnerListBar != null)
                        {
                            POwnerCollection.OwnerGroup.OwnerListBar.Invalidate();
                        }
                    }
                }
            }
        }

        protected bool PVisible = true;

        /// <summary>
        /// Indicates whether this item is visible or not.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates whether this item is visible or not.")]
        [DefaultValue(true)]
        public virtual bool Visible
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return PVisible;
            }
            set
            {
                // Work happens only on a real change, so assigning the current value again
                // triggers no relayout.
                if (PVisible != value)
                {
                    PVisible = value;
                    // A hidden item takes no room: the items are laid out and drawn again
                    if (OwnerGroup != null)
                    {
                        OwnerGroup.ItemsListChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Created with the item, so it starts as an empty list rather than null.
        /// </summary>
        internal System.Collections.Generic.List<NLNavigationListSubItem> SubItems = new System.Collections.Generic.List<NLNavigationListSubItem>();

        internal NavigationListSubItemIconSizes SubItemIconSize = NavigationListSubItemIconSizes.Small;

        #endregion

        #region "Attributes"

        internal bool CanBePainted
        {
            get
            {
                // An item outside any group has no list bar or renderer to draw it.
                if (OwnerGroup == null)
                {
                    return false;
                }
                // Hidden items are skipped at run time but still painted in design mode. For
                // example, Visible false in the designer still returns true, so the item stays
                // visible on the design surface.
                if ((!Visible) && (!OwnerGroup.DesignMode))
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Does nothing here. A derived item can override it.
        /// </summary>
        internal protected virtual void OnPaintBackground(PaintEventArgs e)
        {
        }
        internal protected virtual void OnPaint(PaintEventArgs e)
        {
            // CanBePainted already rejects an item with no group. The checks that follow guard
            // only the list bar and its renderer.
            if (!CanBePainted) return;

            if (OwnerGroup != null &&
                OwnerGroup.OwnerListBar != null &&
                OwnerGroup.OwnerListBar.Renderer != null)
            {
                // The renderer draws the whole item. With no list bar or no renderer, nothing is
                // drawn and no error is raised.
                OwnerGroup.OwnerListBar.Renderer.DrawItem(e.Graphics, this);
            }
        }

        #endregion
    }
}
