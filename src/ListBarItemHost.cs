/*
 * Hosts a navigation group's item panel as a control: it reports a transparent background, enables
 * double-buffered, resize-redrawn painting and drag-and-drop, and leaves all client drawing to the
 * renderer of the list that owns its group. The owner group can be set in the constructor or later
 * through OwnerGroup, and spacing and margin are fixed at construction and only read here.
 */
using Draterio.Windows.Forms.v1.Common;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// ListBarItemHost, this is the control into which client item container is hosted/drawn
    /// </summary>
    [Designer(typeof(ListBarItemHostDesigner))]
    public class ListBarItemHost:ContentItemHost
    {
        #region Protected Variables
        protected int PItemSpacing;
        protected int PMargin;
        protected int PIndexOfItemUnderMouseToDrop;        
        protected NLNavigationListGroup POwnerGroup;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ListBarItemHost(NLNavigationListGroup OwnerGroup):this()
        {
            // The parameterless constructor runs first through this(), so styles and defaults are
            // in place before the owner is stored.
            POwnerGroup = OwnerGroup;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ListBarItemHost()
            : base()
        {
            PMargin = 10;
            PItemSpacing = 57;
            BackColor = Color.LightBlue;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            AllowDrop = true;
        }
        #endregion

        /// <summary>
        /// Hidden from the property grid: the getter always reports Transparent and the setter
        /// ignores its value and stores Transparent, so the LightBlue assigned in the constructor
        /// never takes effect.
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return Color.Transparent;
            }
            set
            {
                base.BackColor = Color.Transparent;
            }
        }

        #region Internal Properties

        internal NLNavigationListGroup OwnerGroup
        {
            get
            {
                return POwnerGroup;
            }
            set
            {
                POwnerGroup = value;
            }
        }

        #endregion

        internal int IconSpacing
        {
            get
            {
                return PItemSpacing;
            }
        }
        internal int Margin
        {
            get
            {
                return PMargin;
            }
        }

        #region Paint and Layout events
        /// <summary>
        /// OnPaint, all drawing happens here.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The rectangle starts one pixel above the client area: for a host 100 pixels high it
            // covers y = -1 up to 100 with height 101, so the bottom edge stays aligned while the
            // top row falls outside the visible area.
            Rectangle LClientRect = new Rectangle(0, -1, this.Width, this.Height + 1);
            // A panel not yet (or no longer) in a list has nothing to draw its client with
            if (POwnerGroup != null && POwnerGroup.OwnerListBar != null && POwnerGroup.OwnerListBar.Renderer != null)
                POwnerGroup.OwnerListBar.Renderer.DrawClient(e.Graphics, LClientRect, POwnerGroup, this);
            // The base call runs after the renderer, so Paint event subscribers draw on top of its
            // output.
            base.OnPaint(e);            
            
        }        
        #endregion

    }
}
