/*
 * Holds a group's appearance settings: nested paint, text, border and image style objects, Office
 * 2003 and 2007 scheme choices, sizes, colors and an indent. The constructor makes this object the
 * Parent of each nested style. Every property setter stores its value, re-parents a replaced style
 * object and calls DoRefresh, which passes the request up to the owner held in Parent. IsDefault
 * and the ShouldSerialize and Reset methods compare each setting against its initial value, so the
 * designer writes only the settings that were changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    [Serializable]
    [TypeConverterAttribute(typeof(NLNavigationListGroupStyleConverter))]
    public class NLNavigationListGroupStyle : IRefreshable, IDefault
    {
        #region Variables
        /// <summary>
        /// Owner that receives forwarded refresh requests. Code inside the assembly sets it, not
        /// the constructor, so until an owner assigns it, every DoRefresh call here does nothing.
        /// </summary>
        internal IRefreshable Parent;

        /// <summary>
        /// Each instance creates its own nested style objects, and the constructor makes them
        /// children of this object, so they can report changes through this object's IRefreshable
        /// members.
        /// </summary>
        protected PaintStyle PTitleBackgroundStyle = new PaintStyle();
        protected TextStyle PTitleTextStyle = new TextStyle();
        protected BorderStyle PTitleBorderStyle = new BorderStyle();

        protected PaintStyle PCaptionBackgroundStyle = new PaintStyle();
        protected TextStyle PCaptionTextStyle = new TextStyle();
        protected BorderStyle PCaptionBorderStyle = new BorderStyle();
        protected ForegroundImageStyle PCaptionImageStyle = new ForegroundImageStyle();
        /// <summary>
        /// These initial values are repeated in the DefaultValue attributes and in IsDefault.
        /// Changing one default means changing all of them, or the designer will skip values that
        /// changed or write values that did not.
        /// </summary>
        protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Blue;
        protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Black;

        /// <summary>
        /// The title's Office 2003 scheme starts at Silver, while the group's starts at Blue; both
        /// Office 2007 schemes start at Black.
        /// </summary>
        protected Office2003Schemes PTitleOffice2003Scheme = Office2003Schemes.Silver;
        protected Office2007Schemes PTitleOffice2007Scheme = Office2007Schemes.Black;

        protected PaintStyle PSplitterBackgroundStyle = new PaintStyle();
        protected BorderStyle PSplitterBorderStyle = new BorderStyle();

        protected PaintStyle PNavigatorGripBackgroundStyle = new PaintStyle();
        protected int PNavigatorGripWidth = 24;

        protected int PCaptionHeight = 30;
        protected int PTitleHeight = 30;
        protected NLNavigationListGroupStateStyles PStateStyles = new NLNavigationListGroupStateStyles();
        protected Color PSplitterGripForeColor = Color.DarkGray;
        protected Color PSplitterGripBackColor = Color.White;

        /// <summary>
        /// Point is a struct, so the indent is held by value. IsDefault and
        /// ShouldSerializeExplorerBarIndent check its default (5, 8) one coordinate at a time.
        /// </summary>
        protected Point PExplorerBarIndent = new Point(5, 8);

        protected PaintStyle PClientBackgroundStyle = new PaintStyle();
        protected BorderStyle PClientBorderStyle = new BorderStyle();

        protected BackgroundImageStyle PClientBackgroundImageStyle = new BackgroundImageStyle();
        protected Office2003Schemes PClientOffice2003Scheme = Office2003Schemes.Blue;
        protected Office2007Schemes PClientOffice2007Scheme = Office2007Schemes.Black;

        protected ControlVisualStyles PClientVisualStyle = ControlVisualStyles.Office2003;

        #endregion;

        #region Constructor
        /// <summary>
        /// Only wires the parent links. The nested objects already exist from the field
        /// initializers, so each of them has this object as its refresh target from the start.
        /// </summary>
        public NLNavigationListGroupStyle()
        {
            PTitleBackgroundStyle.Parent = this;
            PCaptionBackgroundStyle.Parent = this;

            PTitleTextStyle.Parent = this;
            PCaptionImageStyle.Parent = this;
            PCaptionTextStyle.Parent = this;
            PSplitterBackgroundStyle.Parent = this;
            PNavigatorGripBackgroundStyle.Parent = this;

            PCaptionBorderStyle.Parent = this;
            PTitleBorderStyle.Parent = this;
            PSplitterBorderStyle.Parent = this;

            PStateStyles.Parent = this;

            PClientBackgroundStyle.Parent = this;
            PClientBorderStyle.Parent = this;
            PClientBackgroundImageStyle.Parent = this;
        }
        #endregion;

        #region IRefreshable Members

        /// <summary>
        /// Forwards a full refresh to the owner. With a null Parent, for example on a newly built
        /// instance not yet attached to an owner, the call is silently dropped.
        /// </summary>
        public void DoRefresh()
        {
            if (Parent != null)
            {
                Parent.DoRefresh();
            }
        }
        /// <summary>
        /// Same forwarding for a partial repaint. The rectangle is passed through unchanged, with
        /// no clipping or translation here.
        /// </summary>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (Parent != null)
            {
                Parent.DoRefresh(RefreshRectangle);
            }
        }
        #endregion

        #region IDefault Members
        /// <summary>
        /// Hidden from the property grid. It is true only when every nested style reports IsDefault
        /// and every scalar equals its field initializer. Example: setting CaptionHeight to 31
        /// makes it false even if nothing else was touched. Colors are compared with ==, which also
        /// compares color names.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return PCaptionBackgroundStyle.IsDefault && PTitleBackgroundStyle.IsDefault 
                    && PTitleTextStyle.IsDefault && PCaptionImageStyle.IsDefault 
                    && PCaptionTextStyle.IsDefault && POffice2003Scheme == Office2003Schemes.Blue
                    && POffice2007Scheme == Office2007Schemes.Black
                    && PTitleOffice2007Scheme == Office2007Schemes.Black && PTitleOffice2003Scheme == Office2003Schemes.Silver 
                    && PSplitterBackgroundStyle.IsDefault && PNavigatorGripBackgroundStyle.IsDefault
                    && PNavigatorGripWidth == 24 && PCaptionHeight == 30 
                    && PTitleHeight == 30 && PTitleBorderStyle.IsDefault && PCaptionBorderStyle.IsDefault
                    && PSplitterBorderStyle.IsDefault && PStateStyles.IsDefault && PSplitterGripForeColor == Color.DarkGray
                    && PSplitterGripBackColor == Color.White && PExplorerBarIndent.X == 5
                    && PExplorerBarIndent.Y == 8 && PClientBackgroundImageStyle.IsDefault
                    && PClientBackgroundStyle.IsDefault && PClientBorderStyle.IsDefault
                    && PClientOffice2003Scheme == Office2003Schemes.Blue 
                    && PClientOffice2007Scheme == Office2007Schemes.Black;


            }
        }
        #endregion

        #region Propertioes
        /// <summary>
        /// Content visibility makes the designer generate code that sets the members of the
        /// existing PaintStyle instead of assigning a new one. ShouldSerializeTitleBackgroundStyle
        /// decides whether that code is generated at all.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BackgroundStyle of the Group title, which is shown in NavigationBar style.")]
        public PaintStyle TitleBackgroundStyle
        {
            get { return PTitleBackgroundStyle; }
            set
            {
                // The field is replaced before the Parent link is set. A null value is therefore
                // stored, and the next line then throws NullReferenceException without refreshing.
                PTitleBackgroundStyle = value;
                PTitleBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// The designer finds this method by its name. It returns true only when the nested style
        /// differs from its defaults, so an untouched style produces no code.
        /// </summary>
        public bool ShouldSerializeTitleBackgroundStyle()
        {
            return !PTitleBackgroundStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BackgroundStyle of the Group Caption.")]
        public PaintStyle CaptionBackgroundStyle
        {
            get { return PCaptionBackgroundStyle; }
            set
            {
                PCaptionBackgroundStyle = value;
                PCaptionBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeCaptionBackgroundStyle()
        {
            return !PCaptionBackgroundStyle.IsDefault;
        }

        /// <summary>
        /// The title and caption text styles are separate objects, so editing one never changes the
        /// other.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the TextStyle of the Header part.")]
        public TextStyle TitleTextStyle
        {
            get { return PTitleTextStyle; }
            set
            {
                PTitleTextStyle = value;
                PTitleTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeTitleTextStyle()
        {
            return !PTitleTextStyle.IsDefault;
        }

        /// <summary>
        /// The caption image style follows the same replace, re-parent and refresh pattern, with
        /// its own IsDefault check.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the ImageStyle of the Foreground part.")]
        public ForegroundImageStyle CaptionImageStyle
        {
            get { return PCaptionImageStyle; }
            set
            {
                PCaptionImageStyle = value;
                PCaptionImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeCaptionImageStyle()
        {
            return !PCaptionImageStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the TextStyle of the Caption part.")]
        public TextStyle CaptionTextStyle
        {
            get { return PCaptionTextStyle; }
            set
            {
                PCaptionTextStyle = value;
                PCaptionTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeCaptionTextStyle()
        {
            return !PCaptionTextStyle.IsDefault;
        }

        /// <summary>
        /// Enum and int settings use DefaultValue instead of ShouldSerialize methods. The designer
        /// skips writing them while they equal the attribute value, and Reset restores that value.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(Office2003Schemes.Blue)]
        [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
        public Office2003Schemes Office2003Scheme
        {
            get { return POffice2003Scheme; }
            // Assigning the same value again still triggers a refresh, because there is no
            // equality check.
            set { POffice2003Scheme = value; DoRefresh(); }
        }
        [Category("Appearance")]
        [DefaultValue(Office2007Schemes.Black)]
        [Description("Indicates the Office2007 Scheme to be used to draw the Control.")]
        public Office2007Schemes Office2007Scheme
        {
            get { return POffice2007Scheme; }
            set { POffice2007Scheme = value; DoRefresh(); }
        }

        /// <summary>
        /// Silver here must match PTitleOffice2003Scheme and the check in IsDefault.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(Office2003Schemes.Silver)]
        [Description("Indicates the Office2003 Color Scheme to be used by the Title if VisualStyle is Office2003.")]
        public Office2003Schemes TitleOffice2003Scheme
        {
            get { return PTitleOffice2003Scheme; }
            set { PTitleOffice2003Scheme = value; DoRefresh(); }
        }
        [Category("Appearance")]
        [DefaultValue(Office2007Schemes.Black)]
        [Description("Indicates the Office2007 Scheme to be used to draw the Title.")]
        public Office2007Schemes TitleOffice2007Scheme
        {
            get { return PTitleOffice2007Scheme; }
            set { PTitleOffice2007Scheme = value; DoRefresh(); }
        }

        /// <summary>
        /// The setters do not check which layout is in use, so splitter and grip styles are stored
        /// and refresh the owner in every layout.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BackgroundStyle of the Splitter, in NavigationBar type")]
        public PaintStyle SplitterBackgroundStyle
        {
            get { return PSplitterBackgroundStyle; }
            set
            {
                PSplitterBackgroundStyle = value;
                PSplitterBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeSplitterBackgroundStyle()
        {
            return !PSplitterBackgroundStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BackgroundStyle of the NavigatorGrip, in Navigatior type")]
        public PaintStyle NavigatorGripBackgroundStyle
        {
            get { return PNavigatorGripBackgroundStyle; }
            set
            {
                PNavigatorGripBackgroundStyle = value;
                PNavigatorGripBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeNavigatorGripBackgroundStyle()
        {
            return !PNavigatorGripBackgroundStyle.IsDefault;
        }

        /// <summary>
        /// No range check: zero or negative widths are stored as given and only passed on through
        /// DoRefresh.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(24)]
        [Description("Indicates the width of Grip part in Navigator type.")]
        public int NavigatorGripWidth
        {
            get { return PNavigatorGripWidth; }
            set
            {
                PNavigatorGripWidth = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Any int is accepted. The default 30 must match here, in the field initializer and in
        /// IsDefault.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(30)]
        [Description("Indicates the height of Group caption.")]
        public int CaptionHeight
        {
            get { return PCaptionHeight; }
            set
            {
                PCaptionHeight = value;
                DoRefresh();
            }
        }
        [Category("Appearance")]
        [DefaultValue(30)]
        [Description("Indicates the height Title part in NavigationBar type.")]
        public int TitleHeight
        {
            get { return PTitleHeight; }
            set
            {
                PTitleHeight = value;
                DoRefresh();
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BorderStyle of the Group title, which is shown in NavigationBar style.")]
        public BorderStyle TitleBorderStyle
        {
            get { return PTitleBorderStyle; }
            set
            {
                PTitleBorderStyle = value;
                PTitleBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeTitleBorderStyle()
        {
            return !PTitleBorderStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BorderStyle of the Group Caption.")]
        public BorderStyle CaptionBorderStyle
        {
            get { return PCaptionBorderStyle; }
            set
            {
                PCaptionBorderStyle = value;
                PCaptionBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeCaptionBorderStyle()
        {
            return !PCaptionBorderStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BorderStyle of the Splitter.")]
        public BorderStyle SplitterBorderStyle
        {
            get { return PSplitterBorderStyle; }
            set
            {
                PSplitterBorderStyle = value;
                PSplitterBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeSplitterBorderStyle()
        {
            return !PSplitterBorderStyle.IsDefault;
        }

        /// <summary>
        /// Per-state group styles held in their own object. That object reports its own IsDefault
        /// and is re-parented like the single styles.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the StateStyles of the NLNavigationList Group.")]
        public NLNavigationListGroupStateStyles StateStyles
        {
            get { return PStateStyles; }
            set
            {
                PStateStyles = value;
                PStateStyles.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeStateStyles()
        {
            return !PStateStyles.IsDefault;
        }

        /// <summary>
        /// Color properties have no DefaultValue attribute. The ShouldSerialize and Reset pair
        /// below does that job instead, and both must use Color.DarkGray.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the Color of the SplitterGripForeground to be drawn.")]
        public Color SplitterGripForeColor
        {
            get { return PSplitterGripForeColor; }
            set
            {
                PSplitterGripForeColor = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Color.Equals compares the name as well as ARGB. Color.FromArgb(255, 169, 169, 169) has
        /// the same value as DarkGray, yet it returns true here and is serialized.
        /// </summary>
        public bool ShouldSerializeSplitterGripForeColor()
        {
            return !PSplitterGripForeColor.Equals(Color.DarkGray);
        }
        /// <summary>
        /// Resets through the property setter rather than the field, so a reset also triggers
        /// DoRefresh.
        /// </summary>
        public void ResetSplitterGripForeColor()
        {
            SplitterGripForeColor = Color.DarkGray;
        }

        [Category("Appearance")]
        [Description("Indicates the Color of the SplitterGripBackground to be drawn.")]
        public Color SplitterGripBackColor
        {
            get { return PSplitterGripBackColor; }
            set
            {
                PSplitterGripBackColor = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Same comparison against Color.White. A color built from ARGB 255, 255, 255, 255 still
        /// counts as changed.
        /// </summary>
        public bool ShouldSerializeSplitterGripBackColor()
        {
            return !PSplitterGripBackColor.Equals(Color.White);
        }
        public void ResetSplitterGripBackColor()
        {
            SplitterGripBackColor = Color.White;
        }

        /// <summary>
        /// Because Point is a struct returned by value, ExplorerBarIndent.X = 7 does not compile.
        /// Assign a new Point instead, which also triggers DoRefresh.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the Indent of Group in ExplorerBar type.")]
        public Point ExplorerBarIndent
        {
            get { return PExplorerBarIndent; }
            set
            {
                PExplorerBarIndent = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Serializes when either coordinate differs. Example: (5, 9) returns true because Y is not
        /// 8.
        /// </summary>
        public bool ShouldSerializeExplorerBarIndent()
        {
            return PExplorerBarIndent.X != 5 || PExplorerBarIndent.Y != 8;
        }
        /// <summary>
        /// Restores (5, 8) through the setter, so the owner is refreshed as well.
        /// </summary>
        public void ResetExplorerBarIndent()
        {
            ExplorerBarIndent = new Point(5, 8);
        }

        /// <summary>
        /// The client styles follow the same replace, re-parent and refresh pattern, and each has
        /// its own ShouldSerialize check.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the BackgroundStyle of the control.")]
        public PaintStyle ClientBackgroundStyle
        {
            get { return PClientBackgroundStyle; }
            set
            {
                PClientBackgroundStyle = value;
                PClientBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeClientBackgroundStyle()
        {
            return !PClientBackgroundStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the ClientBorderStyle of the control.")]
        public BorderStyle ClientBorderStyle
        {
            get { return PClientBorderStyle; }
            set
            {
                PClientBorderStyle = value;
                PClientBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeClientBorderStyle()
        {
            return !PClientBorderStyle.IsDefault;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the ClientBackgroundImageStyle of the control.")]
        public BackgroundImageStyle ClientBackgroundImageStyle
        {
            get { return PClientBackgroundImageStyle; }
            set
            {
                PClientBackgroundImageStyle = value;
                PClientBackgroundImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeClientBackgroundImageStyle()
        {
            return !PClientBackgroundImageStyle.IsDefault;
        }

        /// <summary>
        /// The client scheme defaults match the group's Blue and Black but are stored separately,
        /// so changing Office2003Scheme leaves this one as it was.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(Office2003Schemes.Blue)]
        [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
        public Office2003Schemes ClientOffice2003Scheme
        {
            get { return PClientOffice2003Scheme; }
            set { PClientOffice2003Scheme = value; DoRefresh(); }
        }
        /// <summary>
        /// Black here must match PClientOffice2007Scheme and the check in IsDefault.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(Office2007Schemes.Black)]
        [Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
        public Office2007Schemes ClientOffice2007Scheme
        {
            get { return PClientOffice2007Scheme; }
            set { PClientOffice2007Scheme = value; DoRefresh(); }
        }
        #endregion;
    }
}
