using System;
using System.ComponentModel;
using System.Drawing;

using Draterio.Windows.Forms.v1.Common;


namespace Draterio.Windows.Forms.v1.NavigationLib {
    /// <summary>
	/// Represents a NLNavigationList ButtonItemStyle.
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(NLNavigationListButtonItemStyleConverter))]
    public class NLNavigationListButtonItemStyle : IRefreshable, IDefault {
		#region Fields
        /// <summary>
        /// Represents the parent of ButtonItemStyle.
        /// </summary>
        internal IRefreshable Parent;
        /// <summary>
        /// Represents the BackgroundStyle of ButtonItemStyle.
        /// </summary>
        protected PaintStyle PBackgroundStyle = new PaintStyle();
        /// <summary>
        /// Represents the TextStyle of ButtonItemStyle.
        /// </summary>
        protected TextStyle PTextStyle = new TextStyle();
        /// <summary>
        /// Represents the BorderStyle of ButtonItemStyle.
        /// </summary>
        protected BorderStyle PBorderStyle = new BorderStyle();
        /// <summary>
        /// Represents the ImageStyle of ButtonItemStyle.
        /// </summary>
        protected ForegroundImageStyle PImageStyle = new ForegroundImageStyle();
        /// <summary>
        /// Represents Office2003 paint scheme.
        /// </summary>
        protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Blue;
        /// <summary>
        /// Represents Office2007 paint scheme.
        /// </summary>
        protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Blue;
        /// <summary>
        /// Represents the height of NLNavigationListButtonItem.
        /// </summary>
        protected int PHeight = 30;
        /// <summary>
        /// Represents the StateStyles of ButtonItem.
        /// </summary>
        protected NLNavigationListButtonItemStateStyles PStateStyles = new NLNavigationListButtonItemStateStyles();
		#endregion


		#region Constructors
        /// <summary>
        /// Initializes a new instance of the Draterio.Windows.Forms.NavigationLib.NLNavigationListButtonItemStyle class.
        /// This constructor is parameterless.
        /// </summary>
        public NLNavigationListButtonItemStyle() {
            PBackgroundStyle.Parent = this;
            PBorderStyle.Parent = this;
            PTextStyle.Parent = this;
            PImageStyle.Parent = this;
            PStateStyles.Parent = this;
        }
		#endregion


		#region Methods
        /// <summary>
        /// Performs a redraw on the control.
        /// </summary>
        public void DoRefresh() {
            if (Parent != null)
                Parent.DoRefresh();
        }
        /// <summary>
        /// Performs a redraw on specified rectangle of the control.
        /// </summary>
        /// <param name="RefreshRectangle">The rectangle specifying the area of the control to be redrawn.</param>
        public void DoRefresh(Rectangle RefreshRectangle) {
            if (Parent != null)
                Parent.DoRefresh(RefreshRectangle);
        }
		#endregion


		#region Properties
        /// <summary>
        /// Indicates if the NLNavigationListButtonItemStyle is a default NLNavigationListButtonItemStyle.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault {
            get {
                return PBackgroundStyle.IsDefault && PTextStyle.IsDefault && PImageStyle.IsDefault 
                    && POffice2003Scheme == Office2003Schemes.Blue && POffice2007Scheme == Office2007Schemes.Blue
                    && PHeight == 30 && PBorderStyle.IsDefault && PStateStyles.IsDefault;
            }
        }
        /// <summary>
        /// Indicates the BackgroundStyle of the Group title, which is shown in NavigationBar style.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BackgroundStyle of the Group title, which is shown in NavigationBar style.")]
        [Category("Appearance")]
        public PaintStyle BackgroundStyle {
            get { return PBackgroundStyle; }
            set {
                PBackgroundStyle = value;
                PBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeBackgroundStyle() {
            return !PBackgroundStyle.IsDefault;
        }

        /// <summary>
        /// Indicates the TextStyle of the Item.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the TextStyle of the Item.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextStyle TextStyle {
            get { return PTextStyle; }
            set {
                PTextStyle = value;
                PTextStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeTextStyle() {
            return !PTextStyle.IsDefault;
        }

        /// <summary>
        /// Indicates the BorderStyle of the Item.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BorderStyle of the Item.")]
        public BorderStyle BorderStyle {
            get {
                return PBorderStyle;
            }
            set {
                PBorderStyle = value;
                PBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeBorderStyle() {
            return !PBorderStyle.IsDefault;
        }

        /// <summary>
        /// Indicates the ImageStyle of the Item.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the ImageStyle of the Item.")]
        public ForegroundImageStyle ImageStyle {
            get { return PImageStyle; }
            set {
                PImageStyle = value;
                PImageStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeImageStyle() {
            return !PImageStyle.IsDefault;
        }

        /// <summary>
        /// Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
        [DefaultValue(Office2003Schemes.Blue)]
        public Office2003Schemes Office2003Scheme {
            get { return POffice2003Scheme; }
            set {
                POffice2003Scheme = value;
                DoRefresh();
            }
        }

        /// <summary>
		/// Indicates the Office2007 Scheme to be used to draw the Control.
		/// </summary>
        [DefaultValue(Office2007Schemes.Blue)]
        [Description("Indicates the Office2007 Scheme to be used to draw the Control.")]
        [Category("Appearance")]
        public Office2007Schemes Office2007Scheme {
            get { return POffice2007Scheme; }
            set {
                POffice2007Scheme = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Indicates the height of Item.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the height of Item.")]
        [DefaultValue(30)]
        public int Height {
            get { return PHeight; }
            set {
                PHeight = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Indicates the StateStyles of the NLNavigationList ButtonItem.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the StateStyles of the NLNavigationList ButtonItem.")]
        [Category("Appearance")]
        public NLNavigationListButtonItemStateStyles StateStyles {
            get { return PStateStyles; }
            set {
                PStateStyles = value;
                PStateStyles.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeStateStyles() {
            return !PStateStyles.IsDefault;
        }
		#endregion

	}

}
