/*
 * Holds one popup alert: its title and description, foreground and background images, auto-close
 * interval and animation type, plus the renderer, host control and timer that show it. The
 * constructors create the renderer, host and timer. Show builds a fresh drop-down container shaped
 * by the parent NLAlert's border style, refreshes the image styles, shows the host at a point, and
 * starts the timer when the interval is positive. Close, called directly or by a timer tick,
 * closes the container and raises Closed on the parent. HandleDropDownClosed then removes the item
 * from its manager's displayed list and screen cell and disposes the container. Parent must be set
 * before Show, which reads its AlertStyle.
 */
#region " IMPORTS "


using System;

using System.Collections.Generic;

using Draterio.Windows.Forms.v1.Common;

using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;

using System.ComponentModel;
using System.Drawing.Design;

using System.ComponentModel.Design;


#endregion


namespace Draterio.Windows.Forms.v1.NavigationLib
{
    #region " ALERTITEM "
    #region " ALERTITEM "

    /// <summary>
    /// Alert Item Class
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(NLAlertItemConverter))]
    public class NLAlertItem
    #endregion " ALERTITEM "
    {
        #region " FIELDS & PROPERTIES "
        #region " FIELDS & PROPERTIES "


        #region " FIELDS "


        /// <summary>
        /// OwnerManager is read through this collection; when it is null, closing skips removal
        /// from the displayed list and the screen cell.
        /// </summary>
        protected NLAlertItemCollection POwnerCollection = null;


        // Drop-Down related...
        private NLAlertDropDownContainer PDropDownContainer = null;
        /// <summary>
        /// Created in InitializeItem with a reference back to this item.
        /// </summary>
        private NLAlertRenderer PRenderer = null;
        protected Point PScreenLocation = new Point();
        /// <summary>
        /// Set by other code to the screen cell holding this alert; it is cleared in
        /// HandleDropDownClosed once the item is removed from that cell.
        /// </summary>
        private NLAlertScreenCell PParentCell = null;



#region " ElementSize "


        /// <summary>
        /// The alert's stored size; ClientRectangle and the host reset after closing both use it.
        /// </summary>
        protected Size PSize = new Size();


#endregion " ElementSize "



#region " OtherRelated "


        /// <summary>
        /// Created once in InitializeItem and reused on every Show as the content of the drop-down.
        /// </summary>
        private NLAlertItemHostControl PAlertHost = null;
        /// <summary>
        /// Created in InitializeItem, so AutoCloseInterval can be set safely after construction.
        /// </summary>
        protected Timer PTimer = null;
        /// <summary>
        /// The NLAlert whose AlertStyle supplies the border and image styles, and whose Closed
        /// event Close raises.
        /// </summary>
        protected NLAlert PParent = null;

        protected string PTitleText = string.Empty;
        protected string PDescriptionText = string.Empty;


        protected ImageSource PForegroundImage = new ImageSource();
        protected ImageSource PBackgroundImage = new ImageSource();
        /// <summary>
        /// Default auto-close interval: 10000 ms, which is 10 seconds.
        /// </summary>
        protected int PAutoCloseInterval = 10000;
        protected AlertAnimationTypes PAnimationType = AlertAnimationTypes.Fade;


        protected object PTag = null;


#endregion " OtherRelated "





        #region " VisualStyle Changes "


        /// <summary>
        /// Cached image styles and change IDs. PrepareVisualItems passes them by reference to
        /// VisualChange together with the image sources and the parent's styles.
        /// </summary>
        internal BackgroundImageStyle MyBackgroundImageStyle = null;
        private Guid MyForegroundImageStyleChangeId = Guid.NewGuid();
        private Guid MyForegroundImageChangeId = Guid.NewGuid();

        internal ForegroundImageStyle MyForegroundImageStyle = null;
        private Guid MyBackgroundImageStyleChangeId = Guid.NewGuid();
        private Guid MyBackgroundImageChangeId = Guid.NewGuid();


        #endregion " VisualStyle Changes "



        #endregion " FIELDS "




        #region " PROPERTIES "



        #region " Common "


        // Keep it public...
        [Category("Data")]
        [Description("Indicates an extra data field to store a value.")]
        [DefaultValue(null)]
        [Editor(typeof(ObjectTypeUITypeEditor),typeof(UITypeEditor))]
        public virtual object Tag
        {
            get { return PTag; }
            set { PTag = value; }
        }


        /// <summary>
        /// Set directly, unlike OwnerManager, which comes from OwnerCollection. Close uses this
        /// one; HandleDropDownClosed uses OwnerManager.
        /// </summary>
        internal NLAlert Parent
        {
            get { return PParent; }
            set { PParent = value; }
        }





        #endregion " Common "




        #region " Drop-Down Related "


        internal NLAlertItemHostControl AlertHostControl
        {
            get { return PAlertHost; }
            set { PAlertHost = value; }
        }

        internal NLAlertScreenCell ParentCell
        {
            get { return PParentCell; }
            set { PParentCell = value; }
        }

        internal Point ScreenLocation
        {
            get { return PScreenLocation; }
            set { PScreenLocation = value; }
        }


        internal NLAlertItemCollection OwnerCollection
        {
            get { return POwnerCollection; }
            set { POwnerCollection = value; }
        }

        /// <summary>
        /// Null when the item belongs to no collection.
        /// </summary>
        internal NLAlert OwnerManager
        {
            get
            {
                if (OwnerCollection != null)
                {
                    return OwnerCollection.OwnerManager;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion " Drop-Down Related "






        #region " Content "


        [Description("The title text associated with this Alert.")]
        [Category("Appearance")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public virtual string TitleText
        {
            get { return PTitleText; }
            set { PTitleText = value; }
        }

        [Description("The description text associated with this Alert.")]
        [Category("Appearance")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public virtual string DescriptionText
        {
            get { return PDescriptionText; }
            set { PDescriptionText = value; }
        }



        [Description("The Foreground image assigned to the Alert.")]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageSource ForegroundImage
        {
            get { return PForegroundImage; }
            set { PForegroundImage = value; }
        }
        /// <summary>
        /// The designer writes ForegroundImage only when an image is assigned.
        /// </summary>
        public bool ShouldSerializeForegroundImage()
        {
            return PForegroundImage.HasImage;
        }


        [Description("The Background image assigned to the Alert.")]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageSource BackgroundImage
        {
            get { return PBackgroundImage; }
            set { PBackgroundImage = value; }
        }

        /// <summary>
        /// The same rule applies to BackgroundImage: it is written only when it holds an image.
        /// </summary>
        public bool ShouldSerializeBackgroundImage()
        {
            return PBackgroundImage.HasImage;
        }
        #endregion " Content "



        #region " Actions "


        /// <summary>
        /// A positive value also becomes the timer's interval. Zero or a negative value stops the
        /// timer, and Show then does not start it. For example, setting 5000 makes the timer tick
        /// after 5 seconds, while setting 0 or -1 leaves the alert open until it is closed some
        /// other way.
        /// </summary>
        [Description("The interval(milliseconds) to wait to auto-close the Alert.")]
        [Category("Behavior")]
        [DefaultValue(10000)]
        public int AutoCloseInterval
        {
            get { return PAutoCloseInterval; }
            set
            {
                if (PAutoCloseInterval != value)
                {
                    PAutoCloseInterval = value;

                    if (PAutoCloseInterval > 0)
                    {
                        PTimer.Interval = value;
                    }
                    else
                    {
                        // 0 never closes the alert, also one already shown.
                        PTimer.Stop();
                    }
                }
            }
        }


        #endregion " Actions "




        #region " Appearance "


        [Category("Behavior")]
        [DefaultValue(AlertAnimationTypes.Fade)]
        [Description("The animation type of the Alert.")]
        public AlertAnimationTypes AnimationType
        {
            get { return PAnimationType; }
            set { PAnimationType = value; }
        }


        #endregion " Appearance "






        #region " DrawRelated "





        internal NLAlertDropDownContainer DropDownContainer
        {
            get { return PDropDownContainer; }
        }

        internal NLAlertRenderer Renderer
        {
            get { return PRenderer; }
            set { PRenderer = value; }
        }

        /// <summary>
        /// A change here also resizes the host control, if one exists. Width and Height below
        /// change only the stored size.
        /// </summary>
        internal Size Size
        {
            get { return PSize; }
            set
            {
                if (PSize != value)
                {
                    PSize = value;

                    if (AlertHostControl != null)
                    {
                        AlertHostControl.Size = PSize;
                    }
                }
            }
        }

        internal int Width
        {
            get { return PSize.Width; }
            set { PSize.Width = value; }
        }

        internal int Height
        {
            get { return PSize.Height; }
            set { PSize.Height = value; }
        }



        /// <summary>
        /// Always starts at (0, 0), using the stored Width and Height.
        /// </summary>
        internal Rectangle ClientRectangle
        {
            get { return new Rectangle(0, 0, Width, Height); }
        }



        #endregion " DrawRelated "





        #endregion " PROPERTIES "
        #endregion " FIELDS & PROPERTIES "
        #endregion " FIELDS & PROPERTIES "








        #region " CONSTRUCTORS "
        #region " CONSTRUCTORS "

        public NLAlertItem()
        {
            InitializeItem();
        }

        /// <summary>
        /// The text and images go straight into the fields after InitializeItem, without calling
        /// the virtual property setters.
        /// </summary>
        public NLAlertItem(string titleText, string descriptionText, Image foregroundImage, Image backgroundImage)
        {
            InitializeItem();

            this.PTitleText = titleText;
            this.PDescriptionText = descriptionText;
            this.PForegroundImage.Image = foregroundImage;
            this.PBackgroundImage.Image = backgroundImage;
        }





        /// <summary>
        /// The timer starts with the current PAutoCloseInterval (10000 unless changed) and closes
        /// the alert on its first tick.
        /// </summary>
        private void InitializeItem()
        {
            PRenderer = new NLAlertRenderer(this);
            PAlertHost = new NLAlertItemHostControl(this);
            PTimer = new Timer();
            PTimer.Interval = this.PAutoCloseInterval;
            PTimer.Tick += new EventHandler(HandleAutoCloseTimerTick);
        }



        #endregion " CONSTRUCTORS "
        #endregion " CONSTRUCTORS "


        #region " METHODS "



        #region " PUBLIC METHODS "
        #region " PUBLIC METHODS "
        
        /// <summary>
        /// Each call builds a new container; the previous one is disposed in HandleDropDownClosed
        /// when it closes.
        /// </summary>
        internal void Show(Point location, bool closeOnLostFocus)
        {
            // Initialize...
            this.PDropDownContainer = new NLAlertDropDownContainer();
            this.PDropDownContainer.ShadowType = DropDownShadowType.None;
            this.PDropDownContainer.AnimationType = DropDownAnimationType.OnOpeningAndClosing;
            // Translates the item's AnimationType into the container's effect; it is used for both
            // opening and closing.
            this.PDropDownContainer.AnimationEffect = GetAnimationEffect();
            this.PDropDownContainer.DropDownClosed += new EventHandler(HandleDropDownClosed);
            this.PDropDownContainer.CloseOnLostFocus = closeOnLostFocus;
            // Clips the popup to the outline of the parent's border style, drawn over the host's
            // client area.
            this.PDropDownContainer.RegionPath = PParent.AlertStyle.BorderStyle.GetGraphicsPath(this.PAlertHost.ClientRectangle);

            // Refreshes the image styles from the parent's AlertStyle before the host is shown.
            this.PrepareVisualItems();

            // Show...
            this.PDropDownContainer.ShowDropDown(this.AlertHostControl, location, 255);

            // Start auto-close timer if any interval specified...
            if (AutoCloseInterval > 0)
            {
                PTimer.Start();
            }
        }



        public void Close()
        {
            // Only a shown alert closes, and only once: a call while it is closing does nothing,
            // so Closed is raised once.
            if (PDropDownContainer == null || PDropDownContainer.IsClosing)
            {
                return;
            }

            // Starts closing the container; HandleDropDownClosed runs when it has closed.
            PDropDownContainer.CloseDropDown();

            // Stop timer if enabled...
            if (PTimer.Enabled)
            {
                PTimer.Stop();
            }

            // Raise Event...
            if (PParent != null)
            {
                // The item is set as active only for the duration of the Closed event, then
                // cleared, so handlers can read which alert closed.
                PParent.SetActiveItem(this);
                PParent.RaiseClosed(this);
                PParent.SetActiveItem(null);
            }
        }
        
        /// <summary>
        /// Closes the alert at once, without the closing animation (also one already closing), so
        /// its cell and DisplayedAlerts entry are freed before the item leaves its NLAlert.
        /// </summary>
        internal void CloseNow()
        {
            // An alert that was never shown has nothing to close.
            if (PDropDownContainer == null)
            {
                return;
            }

            // Turning animation off first makes the close below finish without the closing effect.
            PDropDownContainer.AnimationType = DropDownAnimationType.None;
            if (PDropDownContainer.IsClosing)
            {
                // Close would return at once while the container is closing, so CloseDropDown is
                // called directly to end the animation now; Closed was already raised by the
                // earlier Close.
                PDropDownContainer.CloseDropDown();
            }
            else
            {
                Close();
            }
        }

        #endregion " PUBLIC METHODS "
        #endregion " PUBLIC METHODS "








        #region " PRIVATE METHODS "
        #region " PRIVATE METHODS "


        /// <summary>
        /// Maps each AlertAnimationTypes value to the drop-down effect of the same name; any other
        /// value gives None.
        /// </summary>
        internal DropDownAnimationEffect GetAnimationEffect()
        {
            DropDownAnimationEffect effect = DropDownAnimationEffect.None;

            switch (this.PAnimationType)
            {
                case AlertAnimationTypes.Fade:

                    effect = DropDownAnimationEffect.Fade;
                    break;

                case AlertAnimationTypes.BottomToTop:

                    effect = DropDownAnimationEffect.BottomToTop;
                    break;

                case AlertAnimationTypes.TopToBottom:

                    effect = DropDownAnimationEffect.TopToBottom;
                    break;

                case AlertAnimationTypes.LeftToRight:

                    effect = DropDownAnimationEffect.LeftToRight;
                    break;

                case AlertAnimationTypes.RightToLeft:
                    effect = DropDownAnimationEffect.RightToLeft;
                    break;
            }

            return effect;
        }




        #region " VS GENERATING... "




        /// <summary>
        /// Reads PParent.AlertStyle, so Parent must be set before this is called.
        /// </summary>
        internal void PrepareVisualItems()
        {
            #region " VisualStyle Generation... "


            // Background...
            VisualChange.CheckImageSourceVSBackgroundImageChange(this.PBackgroundImage, PParent.AlertStyle.BackgroundImageStyle, ref MyBackgroundImageChangeId, ref MyBackgroundImageStyleChangeId, ref MyBackgroundImageStyle);

            // Foreground...
            VisualChange.CheckImageSourceVSForegroundImageChange(this.PForegroundImage, PParent.AlertStyle.ForegroundImageStyle, ref MyForegroundImageChangeId, ref MyForegroundImageStyleChangeId, ref MyForegroundImageStyle);




            #endregion " VisualStyle Generation... "
        }




        #endregion " VS GENERATING... "







        protected void HandleDropDownClosed(object sender, EventArgs args)
        {
            // Closed by losing focus as well as by Close: no later tick closes it again
            PTimer.Stop();

            // The manager is read once here; without an owner collection, no list or cell is
            // updated.
            if (OwnerManager != null)
            {
                NLAlert manager = OwnerManager;

                // The Contains check means an item that is not listed is left alone, with no
                // removal attempted.
                if (manager.DisplayedAlerts.Contains(this))
                {
                    manager.DisplayedAlerts.Remove(this);
                }

                if (ParentCell != null)
                {
                    if (ParentCell.Alerts.Contains(this))
                    {
                        ParentCell.Alerts.Remove(this);
                    }

                    // Cleared so the item no longer refers to a cell it has left.
                    ParentCell = null;
                }
            }


            // Sets the host back to the item's stored size after the popup has closed.
            if (PAlertHost != null)
            {
                // Reset Host's size...
                PAlertHost.Size = this.Size;
            }

            ((NLAlertDropDownContainer)sender).Dispose();
        }


        /// <summary>
        /// Close stops the timer, so each Show leads to at most one auto-close.
        /// </summary>
        protected void HandleAutoCloseTimerTick(object sender, EventArgs args)
        {
            // Close alert...
            this.Close();
        }



        #endregion " PRIVATE METHODS "
        #endregion " PRIVATE METHODS "


        #endregion " METHODS "
    }

    #endregion " CLASS: NLALERTITEM "


}
