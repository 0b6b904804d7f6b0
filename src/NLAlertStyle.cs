/*
 * Groups every appearance setting of the alert control into one object that owns a set of child
 * style objects and a few plain values. The constructor makes this instance the Parent of each
 * child. A change inside a child then reaches DoRefresh here, which passes it on to this object's
 * own Parent, the control that repaints. Each property setter stores the new value, re-parents a
 * replaced child and asks for a refresh; Size instead resizes the control's items and recalculates
 * its layout. IsDefault and the ShouldSerialize and Reset methods let the designer write out only
 * values that differ from the field initialisers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
    {
/// <summary>
/// A collection of styles used to paint the <see cref="NLAlert"></see> Control.
/// </summary>
[TypeConverter(typeof(NLAlertStyleConverter))]
    [Serializable]
    public class NLAlertStyle : IRefreshable, IDefault
        {
/// <summary>
/// The Parent <see cref="IRefreshable"></see> container for this instance.
/// </summary>
        internal IRefreshable Parent;
/// <summary>
/// The Private <see cref="PaintStyle"></see> member that is exposed by the <see cref="BackgroundStyle"></see> property.
/// </summary>
        protected PaintStyle PBackgroundStyle = new PaintStyle();
/// <summary>
/// The Private <see cref="PaintStyle"></see> member that is exposed by the <see cref="TitleBackgroundStyle"></see> property.
/// </summary>
        protected PaintStyle PTitleBackgroundStyle = new PaintStyle();
/// <summary>
/// The Private <see cref="BorderStyle"></see> member that is exposed by the <see cref="BorderStyle"></see> property.
/// </summary>
        protected BorderStyle PBorderStyle = new BorderStyle();
/// <summary>
/// The Private <see cref="BackgroundImageStyle"></see> member that is exposed by the <see cref="BackgroundImageStyle"></see> property.
/// </summary>
        protected BackgroundImageStyle PBackgroundImageStyle = new BackgroundImageStyle();
/// <summary>
/// The Private <see cref="ForegroundImageStyle"></see> member that is exposed by the <see cref="ForegroundImageStyle"></see> property.
/// </summary>
        protected ForegroundImageStyle PForegroundImageStyle = new ForegroundImageStyle();
/// <summary>
/// The Private <see cref="TextStyle"></see> member that is exposed by the <see cref="TitleTextStyle"></see> property.
/// </summary>
        protected TextStyle PTitleTextStyle = new TextStyle();
/// <summary>
/// The Private <see cref="TextStyle"></see> member that is exposed by the <see cref="DescriptionTextStyle"></see> property.
/// </summary>
        protected TextStyle PDescriptionTextStyle = new TextStyle();
/// <summary>
/// The Private <see cref="Office2003Schemes"></see> member that is exposed by the <see cref="Office2003Scheme"></see> property.
/// </summary>
        protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Silver;
/// <summary>
/// The Private <see cref="Office2007Schemes"></see> member that is exposed by the <see cref="Office2007Scheme"></see> property.
/// </summary>
        protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Black;
/// <summary>
/// The Private <see cref="Office2003Schemes"></see> member that is exposed by the <see cref="TitleOffice2003Scheme"></see> property.
/// </summary>
        protected Office2003Schemes PTitleOffice2003Scheme = Office2003Schemes.ShadowedSilver;
/// <summary>
/// The Private <see cref="Office2007Schemes"></see> member that is exposed by the <see cref="TitleOffice2007Scheme"></see> property.
/// </summary>
        protected Office2007Schemes PTitleOffice2007Scheme = Office2007Schemes.Black;
/// <summary>
/// The Private <see cref="VisualStyle"></see> member that is exposed by the <see cref="VisualStyle"></see> property.
/// </summary>
        protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Omni;
/// <summary>
/// The Private <see cref="NLAlertButtonStyle"></see> member that is exposed by the <see cref="TitleButtonStyle"></see> property.
/// </summary>
        protected NLAlertButtonStyle PTitleButtonStyle = new NLAlertButtonStyle();
/// <summary>
/// The Private Height of the Alert's TitlePart.
/// </summary>
        protected int PTitleHeight = 24;
/// <summary>
/// The Private Size of the Alert.
/// </summary>
        protected Size PSize = new Size(256, 96);
/// <summary>
/// The Private <see cref="NLAlertItemStateStyles"></see> that exposed via the <see cref="StateStyles"></see> property.
/// </summary>
        protected NLAlertItemStateStyles PStateStyles = new NLAlertItemStateStyles();
/// <summary>
/// The Private <see cref="Cursor"></see> that exposed via the <see cref="ContentCursor"></see> property.
/// </summary>
        protected Cursor PContentCursor = Cursors.Hand;
/// <summary>
/// The Private <see cref="Boolean"></see> that exposed via the <see cref="TitleVisible"></see> property.
/// </summary>
        protected bool PTitleVisible = true;
/// <summary>
/// Instantiates A New instance of the <see cref="NLAlertStyle"></see> Class.
/// </summary>
	    public NLAlertStyle()
	        {
	        // Every child made by the field initialisers gets this instance as its Parent, which
	        // links its changes to this object's DoRefresh. The property setters repeat the same
	        // step for replacement objects, so the link holds for whichever object a property
	        // currently holds.
	        PTitleBackgroundStyle.Parent = this;
	        PBackgroundStyle.Parent = this;
	        PBorderStyle.Parent = this;
	        PBackgroundImageStyle.Parent = this;
	        PTitleTextStyle.Parent = this;
	        PForegroundImageStyle.Parent = this;
	        PDescriptionTextStyle.Parent = this;
	        PTitleButtonStyle.Parent = this;
            PStateStyles.Parent = this;
	        }

/// <summary>
/// For Internal Use.
/// Calls the DoRefresh method of its <see cref="IRefreshable"></see> Parent.
/// </summary>
        public void DoRefresh()
            {
            // Parent stays null until an owner in the same assembly sets the internal field. A
            // standalone style then does nothing here instead of throwing.
            if (Parent != null)
                {
                Parent.DoRefresh();
                }
            }

/// <summary>
/// For Internal Use.
/// Calls the DoRefresh method of its <see cref="IRefreshable"></see> Parent.
/// </summary>
        public void DoRefresh(Rectangle RefreshRectangle)
            {
            // Forwards in the same way as the parameterless overload, passing the rectangle on
            // unchanged; with a null Parent the call does nothing.
            if (Parent != null)
                {
                Parent.DoRefresh(RefreshRectangle);
                }
            }

#region Public Properties

/// <summary>
/// Interface Implementation. Indicates whether this instance current values are at default.
/// </summary>
        [Browsable(false)]
        public bool IsDefault
            {
            get
                {
                // The result is true only when every child listed reports default and each plain
                // field listed still equals its field initialiser. For example, a style whose
                // TitleHeight was set to 30 returns false. The literals repeat the initial values
                // declared above, so changing an initialiser also means changing the matching
                // check here, the DefaultValue attribute on its property and, for the size,
                // ShouldSerializeSize and ResetSize.
                return
                PBackgroundStyle.IsDefault &&
                PTitleBackgroundStyle.IsDefault &&
                PBorderStyle.IsDefault &&
                PBackgroundImageStyle.IsDefault &&
                PTitleTextStyle.IsDefault &&
                PForegroundImageStyle.IsDefault &&
                PDescriptionTextStyle.IsDefault &&
                POffice2003Scheme == Office2003Schemes.Silver &&
                POffice2007Scheme == Office2007Schemes.Black &&
                PVisualStyle == ControlVisualStyles.Omni &&
                PTitleButtonStyle.IsDefault &&
                PTitleHeight == 24 &&
                PTitleOffice2007Scheme == Office2007Schemes.Black &&
                PTitleOffice2003Scheme == Office2003Schemes.ShadowedSilver &&
                PSize.Width == 256 && PSize.Height == 96 &&
                PStateStyles.IsDefault &&
                PContentCursor == Cursors.Hand &&
                PTitleVisible == true;
                }
            }

/// <summary>Indicates the BackgroundStyle of the Alert title.</summary>
            [Category("Appearance")]
            [Description("Indicates the BackgroundStyle of the Alert title.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public PaintStyle TitleBackgroundStyle
                {
                get
                    {
                    return PTitleBackgroundStyle;
                    }
                set
                    {
                    // Assigns by reference: the caller's object becomes the stored style, and
                    // setting its Parent ties its later changes to this instance's DoRefresh.
                    // Parent is set before DoRefresh so the refresh runs with the new object
                    // already linked. With null, the field is overwritten and then the Parent
                    // assignment throws NullReferenceException, so no refresh happens.
                    PTitleBackgroundStyle = value;
                    PTitleBackgroundStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="TitleBackgroundStyle">"TitleBackgroundStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeTitleBackgroundStyle()
                {
                // Works together with DesignerSerializationVisibility.Content: the designer writes
                // the child's individual settings only when this returns true, that is when the
                // child reports a change from its own defaults.
                return !PTitleBackgroundStyle.IsDefault;
                }

/// <summary>Indicates the BackgroundStyle of the Alert.</summary>
            [Category("Appearance")]
            [Description("Indicates the BackgroundStyle of the Alert.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public PaintStyle BackgroundStyle
                {
                get
                    {
                    return PBackgroundStyle;
                    }
                set
                    {
                    // Same reference assignment, re-parenting and refresh order as
                    // TitleBackgroundStyle.
                    PBackgroundStyle = value;
                    PBackgroundStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="BackgroundStyle">"BackgroundStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeBackgroundStyle()
                {
                // Returns false for an untouched background, so the designer writes no code for
                // it.
                return !PBackgroundStyle.IsDefault;
                }

/// <summary>Indicates the BorderStyle of the Alert.</summary>
            [Category("Appearance")]
            [Description("Indicates the BorderStyle of the Alert.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public BorderStyle BorderStyle
                {
                get
                    {
                    return PBorderStyle;
                    }
                set
                    {
                    // Replacing the whole border object re-parents the new one; edits made later
                    // to the object that was replaced are no longer what this property returns.
                    PBorderStyle = value;
                    PBorderStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="BorderStyle">"BorderStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeBorderStyle()
                {
                // Depends entirely on the border's own IsDefault; this class adds no check of its
                // own.
                return !PBorderStyle.IsDefault;
                }

/// <summary>Indicates the BackgroundImageStyle of the Alert.</summary>
            [Category("Appearance")]
            [Description("Indicates the BackgroundImageStyle of the Alert.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public BackgroundImageStyle BackgroundImageStyle
                {
                get
                    {
                    return PBackgroundImageStyle;
                    }
                set
                    {
                    // Same store, re-parent and refresh sequence as the other child style setters.
                    PBackgroundImageStyle = value;
                    PBackgroundImageStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="BackgroundImageStyle">"BackgroundImageStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeBackgroundImageStyle()
                {
                return !PBackgroundImageStyle.IsDefault;
                }

/// <summary>Indicates the TextStyle of the Header part.</summary>
            [Category("Appearance")]
            [Description("Indicates the TextStyle of the Header part.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public TextStyle TitleTextStyle
                {
                get
                    {
                    return PTitleTextStyle;
                    }
                set
                    {
                    // The title and description text styles are separate TextStyle objects, each
                    // parented to this instance, so editing one never alters the other.
                    PTitleTextStyle = value;
                    PTitleTextStyle.Parent = this;
                    DoRefresh();
                    }
                }

             /// <summary>
            /// Used at Design Time to check whether the <see cref="TitleTextStyle">"TitleTextStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeTitleTextStyle()
                {
                // Returns true as soon as any setting inside the title text style differs from its
                // defaults.
                return !PTitleTextStyle.IsDefault;
                }

/// <summary>Indicates the ImageStyle of the Foreground part.</summary>
            [Category("Appearance")]
            [Description("Indicates the ImageStyle of the Foreground part.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public ForegroundImageStyle ForegroundImageStyle
                {
                get
                    {
                    return PForegroundImageStyle;
                    }
                set
                    {
                    // Stores the caller's object, links it to this instance, then asks the owner
                    // to repaint.
                    PForegroundImageStyle = value;
                    PForegroundImageStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="ForegroundImageStyle">"ForegroundImageStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeForegroundImageStyle()
                {
                return !PForegroundImageStyle.IsDefault;
                }

/// <summary>Indicates the TextStyle of the Description part.</summary>
            [Category("Appearance")]
            [Description("Indicates the TextStyle of the Description part.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public TextStyle DescriptionTextStyle
                {
                get
                    {
                    return PDescriptionTextStyle;
                    }
                set
                    {
                    // Same pattern as TitleTextStyle, applied to the description text.
                    PDescriptionTextStyle = value;
                    PDescriptionTextStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="DescriptionTextStyle">"DescriptionTextStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeDescriptionTextStyle()
                {
                return !PDescriptionTextStyle.IsDefault;
                }

/// <summary>Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.</summary>
            [Category("Appearance")]
            [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
            [DefaultValue(Office2003Schemes.Silver)]
            public Office2003Schemes Office2003Scheme
                {
                get
                    {
                    return POffice2003Scheme;
                    }
                set
                    {
                    // Enum settings need no Parent wiring. The setter stores the value and
                    // refreshes even when the value is unchanged. DefaultValue(Silver) matches the
                    // field initialiser, so the designer omits the value while it is Silver.
                    POffice2003Scheme = value;
                    DoRefresh();
                    }
                }

/// <summary>Indicates the Office2007 Scheme to be used to draw the Control.</summary>
            [Category("Appearance")]
            [Description("Indicates the Office2007 Scheme to be used to draw the Control.")]
            [DefaultValue(Office2007Schemes.Black)]
            public Office2007Schemes Office2007Scheme
                {
                get
                    {
                    return POffice2007Scheme;
                    }
                set
                    {
                    // Stores the scheme and refreshes; DefaultValue(Black) matches the
                    // initialiser.
                    POffice2007Scheme = value;
                    DoRefresh();
                    }
                }

/// <summary>Indicates the Office2003 Color Scheme to be used by the Title if VisualStyle is Office2003.</summary>
            [Category("Appearance")]
            [Description("Indicates the Office2003 Color Scheme to be used by the Title if VisualStyle is Office2003.")]
            [DefaultValue(Office2003Schemes.ShadowedSilver)]
            public Office2003Schemes TitleOffice2003Scheme
                {
                get
                    {
                    return PTitleOffice2003Scheme;
                    }
                set
                    {
                    // The title has its own scheme, separate from the body's, and starts at
                    // ShadowedSilver rather than Silver. IsDefault and DefaultValue both use
                    // ShadowedSilver.
                    PTitleOffice2003Scheme = value;
                    DoRefresh();
                    }
                }

/// <summary>Indicates the Office2007 Scheme to be used to draw the Title.</summary>
            [Category("Appearance")]
            [Description("Indicates the Office2007 Scheme to be used to draw the Title.")]
            [DefaultValue(Office2007Schemes.Black)]
            public Office2007Schemes TitleOffice2007Scheme
                {
                get
                    {
                    return PTitleOffice2007Scheme;
                    }
                set
                    {
                    // The title scheme is kept apart from Office2007Scheme, although both start at
                    // Black.
                    PTitleOffice2007Scheme = value;
                    DoRefresh();
                    }
                }

            /// <summary>Indicates the VisualStyle of the Control.</summary>
            [Category("Appearance")]
            [Description("Indicates the VisualStyle of the Control.")]
            [DefaultValue(ControlVisualStyles.Omni)]
            public ControlVisualStyles VisualStyle
                {
                get
                    {
                    return PVisualStyle;
                    }
                set
                    {
                    // The default Omni is repeated in the field initialiser, the attribute and
                    // IsDefault.
                    PVisualStyle = value;
                    DoRefresh();
                    }
                }

/// <summary>Indicates the ButtonStyle of the Title part.</summary>
            [Category("Appearance")]
            [Description("Indicates the ButtonStyle of the Title part.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public NLAlertButtonStyle TitleButtonStyle
                {
                get
                    {
                    return PTitleButtonStyle;
                    }
                set
                    {
                    // Same reference assignment and re-parenting as the other child styles, so
                    // button changes reach the owning control through this instance.
                    PTitleButtonStyle = value;
                    PTitleButtonStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="TitleButtonStyle">"TitleButtonStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeTitleButtonStyle()
                {
                // Lets the designer skip the title buttons while their style is untouched.
                return !PTitleButtonStyle.IsDefault;
                }

/// <summary>Indicates the Height of the Title part.</summary>
            [Description("Indicates the Height of the Title part.")]
            [DefaultValue(24)]
            public int TitleHeight
                {
                get
                    {
                    return PTitleHeight;
                    }
                set
                    {
                    // No range check is made: zero or negative heights are stored as given. A
                    // value of 24 is omitted by the designer because of DefaultValue(24).
                    PTitleHeight = value;
                    DoRefresh();
                    }
                }

/// <summary>Indicates the Size of the Alert.</summary>
            [Category("Appearance")]
            [Description("Indicates the Size of the Alert.")]
            public Size Size
                {
                get { return PSize; }

                set
                    {
                    // This setter does not call DoRefresh. It pushes the new size to every item of
                    // the owning alert and, outside design mode, has the alert recompute its
                    // cells. With a null Parent only the field changes.
                    PSize = value;

                    if (Parent != null)
                        {
                        // Requires the Parent to be an NLAlert, since the item list and the cell
                        // layout belong to it. With any other owner the cast throws after PSize
                        // has already been stored.
                        NLAlert MAlert = (NLAlert)Parent;
                        foreach (NLAlertItem Item in MAlert.Items)
                            {
                            // Size is a struct, so each item receives its own copy of the value. A
                            // later change to PSize does not reach the items unless it goes
                            // through this setter again.
                            Item.Size = PSize;
                            }

                        // CalculateCells is skipped while the control is hosted in the designer,
                        // so resizing at design time only updates the item sizes.
                        if (!MAlert.DesignMode)
                            {
                            MAlert.CalculateCells();
                            }
                        }
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="Size">"Size"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeSize()
                 {
                 // Compares both dimensions with the initial 256 x 96: for example, 256 x 100
                 // returns true because the height differs. Size carries no DefaultValue
                 // attribute, so this method and ResetSize take its place for the designer.
                 return PSize.Width != 256 || PSize.Height != 96;
                 }

            /// <summary>
            /// Called by Visual Studio.NET Designer To Reset the <see cref="Size">"Size"</see> 
            /// Property to its default values.
            /// </summary>
            public void ResetSize()
                {
                // Goes through the property rather than the field, so the items are resized and
                // the layout is recalculated as for any other size change.
                Size = new Size(256, 96);
                }

/// <summary>Indicates the StateStyles of the Item.</summary>
            [Category("Appearance")]
            [Description("Indicates the StateStyles of the Item.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public NLAlertItemStateStyles StateStyles
                {
                get
                    {
                    return PStateStyles;
                    }
                set
                    {
                    PStateStyles = value;
                    PStateStyles.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="StateStyles">"StateStyles"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeStateStyles()
                {
                return !PStateStyles.IsDefault;
                }

/// <summary>The cursor that appears when mouse passes over the Content area.</summary>
            [Category("Appearance")]
            [Description("The cursor that appears when mouse passes over the Content area.")]
            public Cursor ContentCursor
                {
                get
                    {
                    return PContentCursor;
                    }
                set
                    {
                    // Stores the cursor by reference and refreshes the owner.
                    PContentCursor = value;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="ContentCursor">"ContentCursor"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeContentCursor()
                {
                // A Cursor instance cannot be an attribute argument, so there is no DefaultValue
                // here; this method and ResetContentCursor compare with and restore Cursors.Hand
                // instead. A null ContentCursor makes this call throw NullReferenceException.
                return !PContentCursor.Equals(Cursors.Hand);
                }

            /// <summary>
            /// Called by Visual Studio.NET Designer To Reset the <see cref="ContentCursor">"ContentCursor"</see> 
            /// Property to its default values.
            /// </summary>
            public void ResetContentCursor()
                {
                // Assigning through the property rather than the field makes the refresh happen.
                ContentCursor = Cursors.Hand;
                }

/// <summary>Indicates whether the Title area is visible.</summary>
            [Category("Appearance")]
            [Description("Indicates whether the Title area is visible.")]
            [DefaultValue(true)]
            public bool TitleVisible
                {
                get
                    {
                    return PTitleVisible;
                    }
                set
                    {
                    // Stores the flag and refreshes; true is the default in the initialiser, the
                    // attribute and IsDefault.
                    PTitleVisible = value;
                    DoRefresh();
                    }
                }
#endregion

        }
    }
