/*
 * Holds designer-editable appearance settings for wizard exterior pages and for step-navigator
 * item states. NLWizardExteriorPageStyle owns seven nested style objects and makes itself their
 * Parent, so a change in any of them, or in its own properties, is passed up through its own
 * Parent as a refresh request. NLStepNavigatorItemStateStyle stores optional overrides, where
 * Color.Empty, null, -1, an empty blend collection and the solid enum values mean "not set". Its
 * internal Update methods copy only the set values onto a PaintStyle, BorderStyle,
 * ForegroundImageStyle or TextStyle that the caller supplies. Both classes expose IsDefault, which
 * reports whether anything differs from the values they were constructed with.
 */
using System;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    #region NLWizardExteriorPageStyle
    /// <summary>
    /// Appearance of a wizard exterior page, which has a banner part and a page area, each with its
    /// own paint, image and scheme settings, plus title and description text styles. The type
    /// converter named here shapes how the designer presents and converts the object.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NLWizardExteriorPageStyleConverter))]
    public class NLWizardExteriorPageStyle : IRefreshable, IDefault
    {
        /// <summary>
        /// Owner that receives refresh requests. It stays null until the owner assigns it, and
        /// while it is null every DoRefresh call is silently dropped.
        /// </summary>
        internal IRefreshable Parent = null;

        /// <summary>
        /// Starts at 180. The DefaultValue attribute on BannerWidth and the IsDefault check both
        /// use 180 as well, so all three must change together.
        /// </summary>
        protected int PBannerWidth = 180;

        /// <summary>
        /// The nested styles are created eagerly, so the getters never return null unless a caller
        /// assigns null through a setter.
        /// </summary>
        protected PaintStyle PBannerBackgroundStyle = new PaintStyle();
        protected BackgroundImageStyle PBannerBackgroundImageStyle = new BackgroundImageStyle();
        protected ForegroundImageStyle PBannerForegroundImageStyle = new ForegroundImageStyle();
        protected BackgroundImageStyle PBackgroundImageStyle = new BackgroundImageStyle();
        protected PaintStyle PBackgroundStyle = new PaintStyle();

        protected TextStyle PTitleTextStyle = new TextStyle();
        protected TextStyle PDescriptionTextStyle = new TextStyle();

        /// <summary>
        /// Banner schemes are kept apart from the page schemes below, so the banner can use a
        /// different Office scheme or visual style from the rest of the page.
        /// </summary>
        protected Office2007Schemes PBannerOffice2007Scheme = Office2007Schemes.BlueShades;
        protected Office2003Schemes PBannerOffice2003Scheme = Office2003Schemes.RoyalReal;
        protected ControlVisualStyles PBannerVisualStyle = ControlVisualStyles.Office2003;

        protected Office2007Schemes POffice2007Scheme = Office2007Schemes.BlueShades;
        protected Office2003Schemes POffice2003Scheme = Office2003Schemes.RoyalReal;
        protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Office2003;

        /// <summary>
        /// Links each nested style back to this object, so that edits made inside it, for example a
        /// colour change on BannerBackgroundStyle, reach this object's DoRefresh and from there the
        /// owner.
        /// </summary>
        public NLWizardExteriorPageStyle()
        {
            PBannerBackgroundStyle.Parent = this;
            PBannerBackgroundImageStyle.Parent = this;
            PBannerForegroundImageStyle.Parent = this;
            PBackgroundImageStyle.Parent = this;
            PBackgroundStyle.Parent = this;
            PTitleTextStyle.Parent = this;
            PDescriptionTextStyle.Parent = this;
        }

        /// <summary>
        /// Relays a full refresh to the owner. Nested styles call this when their own values
        /// change.
        /// </summary>
        public void DoRefresh()
        {
            if (Parent != null)
            {
                Parent.DoRefresh();
            }
        }

        /// <summary>
        /// Relays a partial refresh and passes the rectangle through unchanged.
        /// </summary>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (Parent != null)
            {
                Parent.DoRefresh(RefreshRectangle);
            }
        }

        /// <summary>
        /// True only when the banner width is 180, all seven nested styles report IsDefault, and
        /// all six scheme and visual-style fields still hold their initial values. A single changed
        /// field anywhere makes it false.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return
                    (
                       (PBannerWidth == 180) &&
                       (PBannerBackgroundStyle.IsDefault) &&
                       (PBannerBackgroundImageStyle.IsDefault) &&
                       (PBannerForegroundImageStyle.IsDefault) &&
                        (PTitleTextStyle.IsDefault) &&
                        (PDescriptionTextStyle.IsDefault) &&
                        (PBackgroundImageStyle.IsDefault) &&
                        (PBackgroundStyle.IsDefault) &&
                        (POffice2007Scheme == Office2007Schemes.BlueShades) &&
                        (POffice2003Scheme == Office2003Schemes.RoyalReal) &&
                        (PVisualStyle == ControlVisualStyles.Office2003) &&
                        (PBannerOffice2007Scheme == Office2007Schemes.BlueShades) &&
                        (PBannerOffice2003Scheme == Office2003Schemes.RoyalReal) &&
                        (PBannerVisualStyle == ControlVisualStyles.Office2003)
                    );
            }
        }

        #region Banner Area Region

        /// <summary>
        /// No range check is done: zero or negative widths are stored as given. Each assignment
        /// triggers a refresh, even when the value is unchanged.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the width of the Banner part.")]
        [DefaultValue(180)]
        public int BannerWidth
        {
            get
            {
                return ((PBannerWidth));
            }
            set
            {
                PBannerWidth = value;
                DoRefresh();
            }
        }

        [Category("Appearance")] [Description("Indicates the BackgroundStyle of the Banner part.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PaintStyle BannerBackgroundStyle
        {
            get
            {
                return (PBannerBackgroundStyle);
            }
            // The new object is adopted as a child by setting its Parent. Because that line
            // dereferences the value, null must not be assigned.
            set
            {
                PBannerBackgroundStyle = value;
                PBannerBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Found by name by the designer, which writes out the nested content (see the Content
        /// visibility attribute) only when the style differs from its defaults.
        /// </summary>
        public bool ShouldSerializeBannerBackgroundStyle() { return !PBannerBackgroundStyle.IsDefault; }

        [Category("Appearance")] [Description("Indicates the BackgroundImageStyle of the Banner part.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BackgroundImageStyle BannerBackgroundImageStyle
        {
            get
            {
                return (PBannerBackgroundImageStyle);
            }
            set
            {
                PBannerBackgroundImageStyle = value;
                PBannerBackgroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBannerBackgroundImageStyle() { return !PBannerBackgroundImageStyle.IsDefault; }

        /// <summary>
        /// Image drawn in the foreground of the banner. Like the other nested styles, its setter
        /// reparents the new object and refreshes.
        /// </summary>
        [Category("Appearance")] [Description("Indicates the ForegroundImageStyle of the Page.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ForegroundImageStyle BannerForegroundImageStyle
        {
            get
            {
                return (PBannerForegroundImageStyle);
            }
            set
            {
                PBannerForegroundImageStyle = value;
                PBannerForegroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBannerForegroundImageStyle() { return !PBannerForegroundImageStyle.IsDefault; }

        #endregion

        #region Page

        /// <summary>
        /// Background paint for the page area outside the banner. It is separate from
        /// BannerBackgroundStyle.
        /// </summary>
        [Category("Appearance")] [Description("Indicates the BackgroundStyle of the Page.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PaintStyle BackgroundStyle
        {
            get
            {
                return (PBackgroundStyle);
            }
            set
            {
                PBackgroundStyle = value;
                PBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBackgroundStyle() { return !PBackgroundStyle.IsDefault; }

        /// <summary>
        /// Background image for the page area. The banner keeps its own image style in
        /// PBannerBackgroundImageStyle.
        /// </summary>
        [Category("Appearance")] [Description("Indicates the BackgroundImageStyle of the Page.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BackgroundImageStyle BackgroundImageStyle
        {
            get
            {
                return (PBackgroundImageStyle);
            }
            set
            {
                PBackgroundImageStyle = value;
                PBackgroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBackgroundImageStyle() { return !PBackgroundImageStyle.IsDefault; }
        #endregion

        #region TextStyles

        /// <summary>
        /// Style for the title text. The setter adopts the new object in the same way as the other
        /// nested styles.
        /// </summary>
        [Category("Appearance")] [Description("Indicates the TextStyle of the Banner part.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextStyle TitleTextStyle
        {
            get
            {
                return (PTitleTextStyle);
            }
            set
            {
                PTitleTextStyle = value;
                PTitleTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeTitleTextStyle() { return !PTitleTextStyle.IsDefault; }

        /// <summary>
        /// Style for the description text, kept separate from the title so the two can differ in
        /// font and colour.
        /// </summary>
        [Category("Appearance")] [Description("Indicates the TextStyle of the Banner part.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextStyle DescriptionTextStyle
        {
            get
            {
                return (PDescriptionTextStyle);
            }
            set
            {
                PDescriptionTextStyle = value;
                PDescriptionTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeDescriptionTextStyle() { return !PDescriptionTextStyle.IsDefault; }
        #endregion

        #region VisualStyle
        /// <summary>
        /// The DefaultValue attributes on these enum properties match the field initializers. This
        /// lets the designer skip writing them while they are unchanged.
        /// </summary>
        [DefaultValue(Office2003Schemes.RoyalReal)][Category("Appearance")]
        [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
        public Office2003Schemes Office2003Scheme
        {
            get { return POffice2003Scheme; }
            set { POffice2003Scheme = value; DoRefresh(); }
        }


        [DefaultValue(Office2007Schemes.BlueShades)][Category("Appearance")]
        [Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
        public Office2007Schemes Office2007Scheme
        {
            get { return POffice2007Scheme; }
            set { POffice2007Scheme = value; DoRefresh(); }
        }


        /// <summary>
        /// Visual style for the page area. BannerVisualStyle below is stored independently, so
        /// banner and page can differ.
        /// </summary>
        [DefaultValue(ControlVisualStyles.Office2003)][Category("Appearance")]
        [Description("Indicates the VisualStyle of the Control.")]
        public ControlVisualStyles VisualStyle
        {
            get { return PVisualStyle; }
            set { PVisualStyle = value; DoRefresh(); }
        }

        [DefaultValue(Office2003Schemes.RoyalReal)][Category("Appearance")]
        [Description("Indicates the Office2003 Color Scheme to be used by the Banner if VisualStyle is Office2003.")]
        public Office2003Schemes BannerOffice2003Scheme
        {
            get { return PBannerOffice2003Scheme; }
            set { PBannerOffice2003Scheme = value; DoRefresh(); }
        }


        [DefaultValue(Office2007Schemes.BlueShades)][Category("Appearance")]
        [Description("Indicates the Office2007 Color Scheme to be used by the Banner if VisualStyle is Office2007.")]
        public Office2007Schemes BannerOffice2007Scheme
        {
            get { return PBannerOffice2007Scheme; }
            set { PBannerOffice2007Scheme = value; DoRefresh(); }
        }


        /// <summary>
        /// Changing this triggers the same refresh path as every other setter in this class.
        /// </summary>
        [DefaultValue(ControlVisualStyles.Office2003)][Category("Appearance")]
        [Description("Indicates the VisualStyle of the Banner.")]
        public ControlVisualStyles BannerVisualStyle
        {
            get { return PBannerVisualStyle; }
            set { PBannerVisualStyle = value; DoRefresh(); }
        }
        #endregion
    }

    #endregion

    #region NLStepNavigatorItemStateStyle
    /// <summary>
    /// Per-state overrides for a step-navigator item. The item consists of a sign (background and
    /// border), an optional image and text. Values left unset do not touch the target styles when
    /// the Update methods are applied.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NLStepNavigatorItemStateStyleConverter))]
    public class NLStepNavigatorItemStateStyle : IRefreshable, IDisposable, IDefault
    {
        #region SignAppearance
        /// <summary>
        /// Color.Empty in these colour fields means "no override". The Update methods and IsDefault
        /// both test for it.
        /// </summary>
        Color PSignBackgroundGradientStartColor = Color.Empty;
        Color PSignBackgroundGradientEndColor = Color.Empty;
        Color PSignBackgroundSolidColor = Color.Empty;
        GradientBlendCollection PSignBackgroundGradientBlend = new GradientBlendCollection();
        /// <summary>
        /// A value of -1 means "no angle override". As a result, an angle of exactly -1 can never
        /// be passed on to a target.
        /// </summary>
        float PSignBackgroundGradientAngle = -1;
        PaintTypes PSignBackgroundPaintType = PaintTypes.SolidColor;
        /// <summary>
        /// When null, the target keeps its image, or gets a greyed copy of it in the disabled
        /// overload of UpdateForegroundImageStyle.
        /// </summary>
        [DefaultValue(null)][Description("Indicates the ForegroundImage to be used to draw.")]
        public Image Image { get { return PImage; } set { PImage = value; DoRefresh(); } }
        Image PImage = null;

        [Editor(typeof(GradientAngleUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(-1f)] [Description("Indicates the Angle for the Gradient drawing.")]
        public float SignBackgroundGradientAngle { get { return PSignBackgroundGradientAngle; } set { PSignBackgroundGradientAngle = value; DoRefresh(); } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
        public GradientBlendCollection SignBackgroundGradientBlend { get { return PSignBackgroundGradientBlend; } set { PSignBackgroundGradientBlend = value; DoRefresh(); } }
        /// <summary>
        /// A blend collection counts as set only when it has at least one entry. That is why an
        /// empty collection is not serialized.
        /// </summary>
        public bool ShouldSerializeSignBackgroundGradientBlend() { return !(PSignBackgroundGradientBlend.Count == 0); }
        /// <summary>
        /// Reset assigns through the property rather than the field, so a refresh also runs.
        /// </summary>
        public void ResetSignBackgroundGradientBlend() { SignBackgroundGradientBlend = new GradientBlendCollection(); }
        [Description("Indicates the Solid color of drawing.")]
        public Color SignBackgroundSolidColor { get { return PSignBackgroundSolidColor; } set { PSignBackgroundSolidColor = value; DoRefresh(); } }
        /// <summary>
        /// Color cannot carry a constant DefaultValue for Color.Empty. Instead, these
        /// ShouldSerialize and Reset methods, which the designer finds by name, treat Empty as the
        /// default.
        /// </summary>
        public bool ShouldSerializeSignBackgroundSolidColor() { return !(PSignBackgroundSolidColor.Equals(Color.Empty)); }
        public void ResetSignBackgroundSolidColor() { SignBackgroundSolidColor = Color.Empty; }
        [Description("Indicates the Start color of Gradient drawing.")]
        public Color SignBackgroundGradientStartColor { get { return PSignBackgroundGradientStartColor; } set { PSignBackgroundGradientStartColor = value; DoRefresh(); } }
        public bool ShouldSerializeSignBackgroundGradientStartColor() { return !(PSignBackgroundGradientStartColor.Equals(Color.Empty)); }
        public void ResetSignBackgroundGradientStartColor() { SignBackgroundGradientStartColor = Color.Empty; }
        [Description("Indicates the End color of Gradient drawing.")]
        public Color SignBackgroundGradientEndColor { get { return PSignBackgroundGradientEndColor; } set { PSignBackgroundGradientEndColor = value; DoRefresh(); } }
        public bool ShouldSerializeSignBackgroundGradientEndColor() { return !(PSignBackgroundGradientEndColor.Equals(Color.Empty)); }
        public void ResetSignBackgroundGradientEndColor() { SignBackgroundGradientEndColor = Color.Empty; }
        /// <summary>
        /// SolidColor is the "unset" value here. UpdatePaintStyle ignores it, so choosing
        /// SolidColor leaves the target's paint type as it is.
        /// </summary>
        [DefaultValue(PaintTypes.SolidColor)]
        [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
        public PaintTypes SignBackgroundPaintType { get { return PSignBackgroundPaintType; } set { PSignBackgroundPaintType = value; DoRefresh(); } }
        #endregion

        #region SignBorderAppearance
        /// <summary>
        /// The border overrides follow the same sentinels as the background: Empty colours, an
        /// empty blend, -1 angle, and Solid / SolidColor enums.
        /// </summary>
        Color PSignBorderGradientStartColor = Color.Empty;
        Color PSignBorderGradientEndColor = Color.Empty;
        Color PSignBorderSolidColor = Color.Empty;
        GradientBlendCollection PSignBorderGradientBlend = new GradientBlendCollection();
        float PSignBorderGradientAngle = -1;
        BorderTypes PSignBorderBorderType = BorderTypes.Solid;
        BorderPaintTypes PSignBorderPaintType = BorderPaintTypes.SolidColor;

        [Editor(typeof(GradientAngleUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(-1f)] [Description("Indicates the Angle for the Gradient drawing.")]
        public float SignBorderGradientAngle { get { return PSignBorderGradientAngle; } set { PSignBorderGradientAngle = value; DoRefresh(); } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
        public GradientBlendCollection SignBorderGradientBlend { get { return PSignBorderGradientBlend; } set { PSignBorderGradientBlend = value; DoRefresh(); } }
        public bool ShouldSerializeSignBorderGradientBlend() { return !(PSignBorderGradientBlend.Count == 0); }
        public void ResetSignBorderGradientBlend() { SignBorderGradientBlend = new GradientBlendCollection(); }
        [Description("Indicates the Solid color of drawing.")]
        public Color SignBorderSolidColor { get { return PSignBorderSolidColor; } set { PSignBorderSolidColor = value; DoRefresh(); } }
        public bool ShouldSerializeSignBorderSolidColor() { return !(PSignBorderSolidColor.Equals(Color.Empty)); }
        public void ResetSignBorderSolidColor() { SignBorderSolidColor = Color.Empty; }
        [Description("Indicates the Start color of Gradient drawing.")]
        public Color SignBorderGradientStartColor { get { return PSignBorderGradientStartColor; } set { PSignBorderGradientStartColor = value; DoRefresh(); } }
        public bool ShouldSerializeSignBorderGradientStartColor() { return !(PSignBorderGradientStartColor.Equals(Color.Empty)); }
        public void ResetSignBorderGradientStartColor() { SignBorderGradientStartColor = Color.Empty; }
        [Description("Indicates the End color of Gradient drawing.")]
        public Color SignBorderGradientEndColor { get { return PSignBorderGradientEndColor; } set { PSignBorderGradientEndColor = value; DoRefresh(); } }
        public bool ShouldSerializeSignBorderGradientEndColor() { return !(PSignBorderGradientEndColor.Equals(Color.Empty)); }
        public void ResetSignBorderGradientEndColor() { SignBorderGradientEndColor = Color.Empty; }
        /// <summary>
        /// Solid is the unset value. UpdateBorderStyle copies the border type only when it differs
        /// from Solid.
        /// </summary>
        [DefaultValue(BorderTypes.Solid)] [Description("Indicates the BorderType of the Border to be drawn.")]
        public BorderTypes SignBorderBorderType { get { return PSignBorderBorderType; } set { PSignBorderBorderType = value; DoRefresh(); } }
        [DefaultValue(BorderPaintTypes.SolidColor)]
        [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
        public BorderPaintTypes SignBorderPaintType { get { return PSignBorderPaintType; } set { PSignBorderPaintType = value; DoRefresh(); } }
        #endregion

        #region TextAppearance
        /// <summary>
        /// When null, the target keeps its font. When set, UpdateTextStyle gives the target a clone
        /// rather than this instance.
        /// </summary>
        [DefaultValue(null)] [Description("Indicates the Font of the text to be drawn.")]
        public Font TextFont { get { return (PTextFont); } set { PTextFont = value; DoRefresh(); } }
        Font PTextFont = null;

        /// <summary>
        /// Empty means "no override". In the disabled overload, an empty colour is replaced by a
        /// system colour instead of being left alone.
        /// </summary>
        Color PTextForeColor = Color.Empty;
        Color PTextBackColor = Color.Empty;
        [Description("Indicates the Color of the text to be drawn.")]
        public Color TextForeColor { get { return PTextForeColor; } set { PTextForeColor = value; DoRefresh(); } }
        public bool ShouldSerializeTextForeColor() { return !(PTextForeColor.Equals(Color.Empty)); }
        public void ResetTextForeColor() { TextForeColor = Color.Empty; }
        /// <summary>
        /// Used for the drop- and block-shadow part of the text. When unset and disabled, it falls
        /// back to SystemColors.ControlLightLight.
        /// </summary>
        [Description("Indicates the Color which is used for Drop and Block shadow part of the text to be drawn.")]
        public Color TextBackColor { get { return PTextBackColor; } set { PTextBackColor = value; DoRefresh(); } }
        public bool ShouldSerializeTextBackColor() { return !(PTextBackColor.Equals(Color.Empty)); }
        public void ResetTextBackColor() { TextBackColor = Color.Empty; }
        #endregion

        /// <summary>
        /// Owner to notify on change. The constructor does not link anything to this object, and
        /// the blend collections are not given a parent here.
        /// </summary>
        internal IRefreshable Parent = null;

        public NLStepNavigatorItemStateStyle() { }
        /// <summary>
        /// Each property setter in this class calls this, so any change asks the owner to repaint
        /// when an owner is set.
        /// </summary>
        public void DoRefresh()
        {
            if (Parent != null)
            {
                Parent.DoRefresh();
            }
        }
        /// <summary>
        /// Partial refresh, passed up with the rectangle unchanged.
        /// </summary>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (Parent != null)
            {
                Parent.DoRefresh(RefreshRectangle);
            }
        }
        #region Internal Methods Region
        /// <summary>
        /// Overlays the background overrides onto the given PaintStyle, one field at a time. For
        /// example, with only the start colour set to Red and the angle set to 90, the target gets
        /// Red and 90 and keeps its own end colour, solid colour, blend and paint type.
        /// </summary>
        internal void UpdatePaintStyle(PaintStyle MyPaintStyle)
        {
            if (PSignBackgroundGradientStartColor != Color.Empty)
            {
                MyPaintStyle.GradientStartColor = PSignBackgroundGradientStartColor;
            }
            if (PSignBackgroundGradientEndColor != Color.Empty)
            {
                MyPaintStyle.GradientEndColor = PSignBackgroundGradientEndColor;
            }
            if (PSignBackgroundSolidColor != Color.Empty)
            {
                MyPaintStyle.SolidColor = PSignBackgroundSolidColor;
            }
            // The blend is replaced as a whole, not merged. The old entries are cleared first, so
            // the target ends up with exactly this style's positions and factors.
            if (PSignBackgroundGradientBlend.Count > 0)
            {
                MyPaintStyle.GradientBlend.Clear();
                foreach (GradientBlend GB in PSignBackgroundGradientBlend)
                {
                    // Each entry is copied into a new GradientBlend, so the target holds its own
                    // objects and later edits to this style's blend do not change it.
                    GradientBlend g = new GradientBlend();
                    g.Factor = GB.Factor;
                    g.Position = GB.Position;
                    MyPaintStyle.GradientBlend.Add(g);
                }
            }
            if (PSignBackgroundGradientAngle != -1)
            {
                MyPaintStyle.GradientAngle = PSignBackgroundGradientAngle;
            }
            // Only a non-SolidColor paint type is written, so this style can switch a target to a
            // gradient but never back to solid.
            if (PSignBackgroundPaintType != PaintTypes.SolidColor)
            {
                MyPaintStyle.PaintType = PSignBackgroundPaintType;
            }
        }

        /// <summary>
        /// Convenience overload for the enabled state: no greying is applied.
        /// </summary>
        internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle) { UpdateForegroundImageStyle(MyForegroundImageStyle, false); }
        /// <summary>
        /// With an override image, the target gets a clone and the disabled flag is ignored.
        /// Without one, the target's existing image is replaced by a greyed copy when disabled, and
        /// left untouched otherwise.
        /// </summary>
        internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle, bool Disabled)
        {
            if (PImage != null)
            {
                MyForegroundImageStyle.Image = (Image)PImage.Clone();
            }
            else
            {
                if ((Disabled) && (MyForegroundImageStyle.Image != null))
                {
                    // The greyed copy has the same width and height as the source and is drawn at
                    // 0,0 over a transparent background by ControlPaint.DrawImageDisabled.
                    Bitmap b = new Bitmap(MyForegroundImageStyle.Image.Width, MyForegroundImageStyle.Image.Height);
                    Graphics g = Graphics.FromImage(b);
                    System.Windows.Forms.ControlPaint.DrawImageDisabled(g, MyForegroundImageStyle.Image, 0, 0, Color.Transparent);
                    // The Graphics object is released before the bitmap is handed to the target,
                    // so drawing has finished by the time it is assigned.
                    g.Dispose();
                    MyForegroundImageStyle.Image = b;
                }
            }
        }

        /// <summary>
        /// Same overlay rule as UpdatePaintStyle, applied to the sign border, plus a border-type
        /// override that is applied only when it differs from Solid.
        /// </summary>
        internal void UpdateBorderStyle(BorderStyle MyBorderStyle)
        {
            if (PSignBorderGradientStartColor != Color.Empty)
            {
                MyBorderStyle.GradientStartColor = PSignBorderGradientStartColor;
            }
            if (PSignBorderGradientEndColor != Color.Empty)
            {
                MyBorderStyle.GradientEndColor = PSignBorderGradientEndColor;
            }
            if (PSignBorderSolidColor != Color.Empty)
            {
                MyBorderStyle.SolidColor = PSignBorderSolidColor;
            }
            // As with the background, a non-empty blend replaces the target's blend entirely with
            // fresh copies of each entry.
            if (PSignBorderGradientBlend.Count > 0)
            {
                MyBorderStyle.GradientBlend.Clear();
                foreach (GradientBlend GB in PSignBorderGradientBlend)
                {
                    GradientBlend g = new GradientBlend();
                    g.Factor = GB.Factor;
                    g.Position = GB.Position;
                    MyBorderStyle.GradientBlend.Add(g);
                }
            }
            if (PSignBorderGradientAngle != -1)
            {
                MyBorderStyle.GradientAngle = PSignBorderGradientAngle;
            }
            // Only a non-SolidColor border paint type is copied, so SolidColor here leaves the
            // target's paint type as it is.
            if (PSignBorderPaintType != BorderPaintTypes.SolidColor)
            {
                MyBorderStyle.PaintType = PSignBorderPaintType;
            }
            if (PSignBorderBorderType != BorderTypes.Solid)
            {
                MyBorderStyle.BorderType = PSignBorderBorderType;
            }
        }

        /// <summary>
        /// Enabled overload: disabled fallback colours are never applied.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle) { UpdateTextStyle(MyTextStyle, false); }
        /// <summary>
        /// Explicit colours always win. Only when a colour is unset and Disabled is true does a
        /// system colour fill in. For example, disabled with TextForeColor Red keeps Red, while
        /// disabled with TextForeColor Empty sets ControlDark.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle, bool Disabled)
        {
            if (PTextFont != null)
            {
                // Cloning gives the target its own Font instance rather than sharing this one.
                MyTextStyle.Font = (Font)PTextFont.Clone();
            }
            if (PTextForeColor != Color.Empty)
            {
                MyTextStyle.ForeColor = PTextForeColor;
            }
            else
            {
                if (Disabled)
                {
                    MyTextStyle.ForeColor = SystemColors.ControlDark;
                }
            }
            if (PTextBackColor != Color.Empty)
            {
                MyTextStyle.BackColor = PTextBackColor;
            }
            else
            {
                if (Disabled)
                {
                    MyTextStyle.BackColor = SystemColors.ControlLightLight;
                }
            }
        }
        #endregion

        /// <summary>
        /// Does nothing. The image and font held by this object are not released here.
        /// </summary>
        public void Dispose() { }

        #region IDefault Members
        /// <summary>
        /// True only when every override is at its unset value: Empty colours, null image and font,
        /// empty blends, -1 angles and the solid enum values. Any single set value makes it false.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return
                    (
                        (PSignBackgroundGradientStartColor == Color.Empty) &&
                        (PSignBackgroundGradientEndColor == Color.Empty) &&
                        (PSignBackgroundSolidColor == Color.Empty) &&
                        (PSignBackgroundGradientBlend.Count == 0) &&
                        (PSignBackgroundGradientAngle == -1) &&
                        (PSignBackgroundPaintType == PaintTypes.SolidColor) &&
                        (PImage == null) &&
                        (PSignBorderGradientStartColor == Color.Empty) &&
                        (PSignBorderGradientEndColor == Color.Empty) &&
                        (PSignBorderSolidColor == Color.Empty) &&
                        (PSignBorderGradientBlend.Count == 0) &&
                        (PSignBorderGradientAngle == -1) &&
                        (PSignBorderPaintType == BorderPaintTypes.SolidColor) &&
                        (PSignBorderSolidColor == Color.Empty) &&
                        (PSignBorderBorderType == BorderTypes.Solid) &&
                        (PTextFont == null) &&
                        (PTextForeColor == Color.Empty) &&
                        (PTextBackColor == Color.Empty)
                    );
            }
        }
        #endregion
    }

    #endregion
}
