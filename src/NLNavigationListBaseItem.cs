/*
 * Represents one entry of a navigation list group as a component hidden from the toolbox and
 * designer. It knows the collection holding it and reaches its group only through that collection.
 * Painting goes to the renderer of the group's owning list bar. Both paint steps first ask
 * CanBePainted, which refuses items with no group and, outside design mode, button items whose
 * Visible is false. Bounds and SelectedByClick are plain stored state for other code to set and
 * read.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class NLNavigationListBaseItem : Component
    {

        #region Constructor - Destructor


        public NLNavigationListBaseItem()
            : base() { }


        /// <summary>
        /// Registers the item with the given container, so disposing the container also disposes
        /// the item; a null container throws NullReferenceException at the Add call.
        /// </summary>
        public NLNavigationListBaseItem(IContainer container)
        {
            container.Add(this);
        }


        #endregion


        #region Properties


        // Properties
        //
        internal bool SelectedByClick
        {
            get
            {
                return PSelectedByClick;
            }
            set
            {
                PSelectedByClick = value;
            }
        }


        internal Rectangle Bounds
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return PBounds;
            }
            set
            {
                PBounds = value;
            }
        }


        internal NLNavigationListItemCollection OwnerCollection
        {
            get
            {
                return POwnerCollection;
            }
            set
            {
                POwnerCollection = value;
            }
        }


        /// <summary>
        /// The group is derived, not stored: it is null while the item sits in no collection, and
        /// moving the item to another collection changes its group with no extra bookkeeping.
        /// </summary>
        internal NLNavigationListGroup OwnerGroup
        {
            get
            {
                if (POwnerCollection == null)
                {
                    return null;
                }
                return POwnerCollection.OwnerGroup;
            }
        }


        internal bool IsButtonItem
        {
            get
            {
                return this is NLNavigationListButtonItem;
            }
        }


        /// <summary>
        /// Example: a button item with Visible false in a group whose DesignMode is false yields
        /// false, while the same item in a design-mode group yields true. Non-button items depend
        /// only on having a group.
        /// </summary>
        internal bool CanBePainted
        {
            get
            {
                if (OwnerGroup == null)
                {
                    return false;
                }

                // Never paint a hidden item, but if we are in DesignMode, we ALWAYS paint the items
                if (((this is NLNavigationListButtonItem) &&
                    (!((NLNavigationListButtonItem)this).Visible) &&
                    (!OwnerGroup.DesignMode)))
                {
                    return false;
                }

                return true;
            }
        }


        #endregion


        #region Methods


        /// <summary>
        /// Performs only the paint guard and draws nothing itself; overrides in derived items can
        /// add background drawing.
        /// </summary>
        protected internal virtual void OnPaintBackground(PaintEventArgs e)
        {
            if (!CanBePainted)
            {
                return;
            }

        }


        protected internal virtual void OnPaint(PaintEventArgs e)
        {
            if (!CanBePainted)
            {
                return;
            }

            // Any link from group to list bar to renderer may be missing, and a missing one leaves
            // the item undrawn without error.
            if (OwnerGroup != null &&
                OwnerGroup.OwnerListBar != null &&
                OwnerGroup.OwnerListBar.Renderer != null)
            {
                OwnerGroup.OwnerListBar.Renderer.DrawItem(e.Graphics, this);
            }
        }


        #endregion


        #region Fields


        // Fields
        //
        internal const int DEF_EMPTY_WIDTH = 20;

        protected NLNavigationListItemCollection POwnerCollection;
        protected bool PSelectedByClick;
        protected Rectangle PBounds = Rectangle.Empty;


        #endregion
    }
}
