/*
 * Holds the appearance settings of a wizard interior page. The header band has its height,
 * background paint, background and foreground images, title and description text styles, and its
 * own visual style and color schemes; the page body has a paint style, a background image, a
 * visual style and schemes. The constructor makes this object the Parent of the seven nested
 * styles, and each setter repeats that for a replacement. Every setter calls DoRefresh, which
 * forwards to this object's Parent if one is set. IsDefault, the ShouldSerialize methods and the
 * DefaultValue attributes all compare against the field initializers, so designers write only
 * changed settings.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Windows.Forms.Design;
    using Draterio.Windows.Forms.v1.Common;


    /// <summary>
    /// The converter named here controls how a designer displays this style and generates code for
    /// it.
    /// </summary>
    [Serializable, TypeConverter(typeof(NLWizardInteriorPageStyleConverter))]
    public class NLWizardInteriorPageStyle : IRefreshable, IDefault
    {
        #region ' Fields '

        /// <summary>
        /// Null until the owner assigns it, and while null DoRefresh does nothing.
        /// </summary>
        internal IRefreshable Parent;

        // Style variables
        protected int PHeaderHeight = 60;
        /// <summary>
        /// Each nested style starts as a fresh instance, so a new page style never shares these
        /// objects with another one.
        /// </summary>
        protected PaintStyle PHeaderBackgroundStyle = new PaintStyle();
        protected BackgroundImageStyle PHeaderBackgroundImageStyle = new BackgroundImageStyle();
        protected ForegroundImageStyle PHeaderForegroundImageStyle = new ForegroundImageStyle();
        protected BackgroundImageStyle PBackgroundImageStyle = new BackgroundImageStyle();
        protected PaintStyle PBackgroundStyle = new PaintStyle();
        protected TextStyle PHeaderTitleTextStyle = new TextStyle();
        protected TextStyle PHeaderDescriptionTextStyle = new TextStyle();

        // Header office2007 colors
        protected Office2007Schemes PHeaderOffice2007Scheme = Office2007Schemes.ModernBlue;
        /// <summary>
        /// The header's visual style and schemes are kept apart from the page-level ones below, so
        /// header and body can use different looks. Both sets start as Office2007, ModernBlue and
        /// NormalColor.
        /// </summary>
        protected Office2003Schemes PHeaderOffice2003Scheme = Office2003Schemes.NormalColor;
        protected ControlVisualStyles PHeaderVisualStyle = ControlVisualStyles.Office2007;

        /// <summary>
        /// These three fields apply to the page body; IsDefault checks them against the same
        /// initial values as the header trio.
        /// </summary>
        protected Office2007Schemes POffice2007Scheme = Office2007Schemes.ModernBlue;
        protected Office2003Schemes POffice2003Scheme = Office2003Schemes.NormalColor;
        protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Office2007;
        #endregion

        #region ' Events '
        #endregion

        #region ' Constructors / Destructors '
        /// <summary>
        /// Seven nested styles receive this object as Parent; the value fields need no link.
        /// </summary>
        public NLWizardInteriorPageStyle()
        {
            this.PHeaderBackgroundStyle.Parent = this;
            this.PHeaderBackgroundImageStyle.Parent = this;
            this.PHeaderForegroundImageStyle.Parent = this;
            this.PBackgroundImageStyle.Parent = this;
            this.PBackgroundStyle.Parent = this;
            this.PHeaderTitleTextStyle.Parent = this;
            this.PHeaderDescriptionTextStyle.Parent = this;
        }
        #endregion

        #region ' Methods '
        #region Refresh
        /// <summary>
        /// A change made before the style is attached to a Parent repaints nothing.
        /// </summary>
        public void DoRefresh()
        {
            if (this.Parent != null)
            {
                this.Parent.DoRefresh();
            }
        }

        /// <summary>
        /// Passes the rectangle through unchanged, with no coordinate translation.
        /// </summary>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (this.Parent != null)
            {
                this.Parent.DoRefresh(RefreshRectangle);
            }
        }
        #endregion
        #endregion

        #region ' Properties '
        #region IDefault Members
        /// <summary>
        /// Gets a boolean value indicating whether the NLWizardInteriorPageStyle is in default values
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                // All fourteen checks must hold; one changed value, such as HeaderHeight 61 or a
                // body VisualStyle of Office2003, makes the whole style non-default.
                return ((this.PHeaderHeight == 60) &&
                    this.PHeaderBackgroundStyle.IsDefault &&
                    this.PHeaderBackgroundImageStyle.IsDefault &&
                    this.PHeaderForegroundImageStyle.IsDefault &&
                    this.PHeaderTitleTextStyle.IsDefault &&
                    this.PHeaderDescriptionTextStyle.IsDefault &&
                    this.PBackgroundImageStyle.IsDefault &&
                    this.PBackgroundStyle.IsDefault &&

            // Page colors
                    (this.POffice2007Scheme == Office2007Schemes.ModernBlue) &&
                    (this.POffice2003Scheme == Office2003Schemes.NormalColor) &&
                    (this.PVisualStyle == ControlVisualStyles.Office2007) &&

            //HeaderColors
                    (this.PHeaderOffice2007Scheme == Office2007Schemes.ModernBlue) &&
                    (this.PHeaderOffice2003Scheme == Office2003Schemes.NormalColor) &&
                    (this.PHeaderVisualStyle == ControlVisualStyles.Office2007));
            }
        }
        #endregion

        #region Design time

        /// <summary>
        /// Any int is stored as given. DefaultValue(60) matches the initializer and the IsDefault
        /// check, so a height of 60 is not written to designer code.
        /// </summary>
        [Description("Indicates the height of the Header part."),
        DefaultValue(60),
        Category("Appearance")]
        public int HeaderHeight
        {
            get { return this.PHeaderHeight; }
            set
            {
                this.PHeaderHeight = value;
                DoRefresh();
            }
        }

        [Description("Indicates the BackgroundStyle of the Header part."),
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PaintStyle HeaderBackgroundStyle
        {
            get { return this.PHeaderBackgroundStyle; }
            set
            {
                // The replacement becomes a child of this object before the refresh, so that
                // refresh reflects the new style.
                this.PHeaderBackgroundStyle = value;
                this.PHeaderBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Nested style properties have no DefaultValue attribute, so their ShouldSerialize methods
        /// decide instead, using each style's own IsDefault.
        /// </summary>
        public bool ShouldSerializeHeaderBackgroundStyle()
        {
            return !this.PHeaderBackgroundStyle.IsDefault;
        }

        [Description("Indicates the BackgroundImageStyle of the Header part."),
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BackgroundImageStyle HeaderBackgroundImageStyle
        {
            get { return this.PHeaderBackgroundImageStyle; }
            set
            {
                this.PHeaderBackgroundImageStyle = value;
                this.PHeaderBackgroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeHeaderBackgroundImageStyle()
        {
            return !this.PHeaderBackgroundImageStyle.IsDefault;
        }

        /// <summary>
        /// Stored in the header's foreground image field and checked in IsDefault together with the
        /// other header styles.
        /// </summary>
        [Description("Indicates the ForegroundImageStyle of the Page."),
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ForegroundImageStyle HeaderForegroundImageStyle
        {
            get { return this.PHeaderForegroundImageStyle; }
            set
            {
                this.PHeaderForegroundImageStyle = value;
                this.PHeaderForegroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeHeaderForegroundImageStyle()
        {
            return !this.PHeaderForegroundImageStyle.IsDefault;
        }

        [Description("Indicates the BackgroundStyle of the Page."),
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PaintStyle BackgroundStyle
        {
            get { return this.PBackgroundStyle; }
            set
            {
                this.PBackgroundStyle = value;
                this.PBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBackgroundStyle()
        {
            return !this.PBackgroundStyle.IsDefault;
        }

        [Description("Indicates the BackgroundImageStyle of the Page."),
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BackgroundImageStyle BackgroundImageStyle
        {
            get { return this.PBackgroundImageStyle; }
            set
            {
                this.PBackgroundImageStyle = value;
                this.PBackgroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBackgroundImageStyle()
        {
            return !this.PBackgroundImageStyle.IsDefault;
        }

        /// <summary>
        /// The header has separate title and description text styles, and both must be default for
        /// IsDefault to be true.
        /// </summary>
        [Category("Appearance"),
        Description("Indicates the TextStyle of the Header part."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextStyle HeaderTitleTextStyle
        {
            get { return this.PHeaderTitleTextStyle; }
            set
            {
                this.PHeaderTitleTextStyle = value;
                this.PHeaderTitleTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeHeaderTitleTextStyle()
        {
            return !this.PHeaderTitleTextStyle.IsDefault;
        }

        [Description("Indicates the TextStyle of the Header part."),
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextStyle HeaderDescriptionTextStyle
        {
            get { return this.PHeaderDescriptionTextStyle; }
            set
            {
                this.PHeaderDescriptionTextStyle = value;
                this.PHeaderDescriptionTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeHeaderDescriptionTextStyle()
        {
            return !this.PHeaderDescriptionTextStyle.IsDefault;
        }

        /// <summary>
        /// The enum properties rely on DefaultValue instead of ShouldSerialize methods; each
        /// attribute must match its field's initializer and the IsDefault check.
        /// </summary>
        [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003."),
        DefaultValue(Office2003Schemes.NormalColor),
        Category("Appearance")]
        public Office2003Schemes Office2003Scheme
        {
            get { return this.POffice2003Scheme; }
            set
            {
                this.POffice2003Scheme = value;
                DoRefresh();
            }
        }

        [Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007."),
        DefaultValue(Office2007Schemes.ModernBlue),
        Category("Appearance")]
        public Office2007Schemes Office2007Scheme
        {
            get { return this.POffice2007Scheme; }
            set
            {
                this.POffice2007Scheme = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Changing the page VisualStyle keeps both page scheme values as they are.
        /// </summary>
        [Description("Indicates the VisualStyle of the Control."),
        DefaultValue(ControlVisualStyles.Office2007),
        Category("Appearance")]
        public ControlVisualStyles VisualStyle
        {
            get { return this.PVisualStyle; }
            set
            {
                this.PVisualStyle = value;
                DoRefresh();
            }
        }

        [Description("Indicates the Office2003 Color Scheme to be used by the Header if VisualStyle is Office2003."),
        DefaultValue(Office2003Schemes.NormalColor),
        Category("Appearance")]
        public Office2003Schemes HeaderOffice2003Scheme
        {
            get { return this.PHeaderOffice2003Scheme; }
            set
            {
                this.PHeaderOffice2003Scheme = value;
                DoRefresh();
            }
        }

        [Description("Indicates the Office2007 Color Scheme to be used by the Header if VisualStyle is Office2007."),
        DefaultValue(Office2007Schemes.ModernBlue),
        Category("Appearance")]
        public Office2007Schemes HeaderOffice2007Scheme
        {
            get { return this.PHeaderOffice2007Scheme; }
            set
            {
                this.PHeaderOffice2007Scheme = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Has its own field, so setting it leaves the page-level VisualStyle unchanged; both
        /// setters trigger the same DoRefresh.
        /// </summary>
        [Description("Indicates the VisualStyle of the Header."),
        DefaultValue(ControlVisualStyles.Office2007),
        Category("Appearance")]
        public ControlVisualStyles HeaderVisualStyle
        {
            get { return this.PHeaderVisualStyle; }
            set
            {
                this.PHeaderVisualStyle = value;
                DoRefresh();
            }
        }

        #endregion

        #endregion
    }
}
