/*
 * Holds the appearance settings a tree view applies to its nodes. These cover sub-styles for check
 * boxes, radio buttons, plus/minus glyphs and selection, as well as sizes, alignments, a color and
 * the indent. Every setter stores its value and then calls DoRefresh, which passes the request to
 * the Parent set by the owner; with no Parent, the change is only stored. The constructor gives
 * the four sub-styles this object as their Parent, so refresh requests climb one level at a time.
 * The ShouldSerialize and Reset pairs, together with IsDefault, let the designer write out only
 * the values that differ from their defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents the TreeView node style
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NLTreeViewNodeStyleConverter))]
    public class NLTreeViewNodeStyle : IRefreshable, IDefault
    {
        #region "Fields"

        /// <summary>
        /// Created with the object and linked back here by the constructor. CheckBoxStyle is
        /// therefore never null unless a caller assigns null.
        /// </summary>
        protected NLTreeViewItemStyle PCheckBoxStyle = new NLTreeViewItemStyle();
        /// <summary>
        /// Indicates the Style that will be applied to CheckBox.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the Style that will be applied to CheckBox.")]
        public NLTreeViewItemStyle CheckBoxStyle
        {
            get
            {
                return PCheckBoxStyle;
            }
            set
            {
                // The new sub-style replaces the old one. Assigning null throws on the next line,
                // where Parent is set on the value.
                PCheckBoxStyle = value;
                // Re-links the incoming style, so the requests it forwards to its Parent arrive
                // here and not at whatever Parent it had before.
                PCheckBoxStyle.Parent = this;
                // One repaint covers the swap itself, since anything drawn with the old sub-style
                // may now look different.
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if CheckBoxStyle should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeCheckBoxStyle()
        {
            // With Content visibility, the designer writes the values inside the nested style
            // rather than a new instance. It does so only when some setting inside has left its
            // default.
            return PCheckBoxStyle.IsDefault != true;
        }

        /// <summary>
        /// Follows the same ownership pattern as CheckBoxStyle: created here, linked in the
        /// constructor, re-linked by the setter. Assigning null throws in the setter.
        /// </summary>
        protected NLTreeViewItemStyle PRadioButtonStyle = new NLTreeViewItemStyle();
        /// <summary>
        /// Indicates the Style that will be applied to RadioButton.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the Style that will be applied to RadioButton.")]
        public NLTreeViewItemStyle RadioButtonStyle
        {
            get
            {
                return PRadioButtonStyle;
            }
            set
            {
                // The same swap-and-relink steps as CheckBoxStyle apply, so radio-button refresh
                // requests keep reaching this object.
                PRadioButtonStyle = value;
                PRadioButtonStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if RadioButtonStyle should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRadioButtonStyle()
        {
            return PRadioButtonStyle.IsDefault != true;
        }

        /// <summary>
        /// Also created here and linked in the constructor, like the check box and radio button
        /// styles.
        /// </summary>
        protected NLTreeViewItemStyle PPlusMinusStyle = new NLTreeViewItemStyle();
        /// <summary>
        /// Indicates the Style that will be applied to PlusMinus.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the Style that will be applied to PlusMinus.")]
        public NLTreeViewItemStyle PlusMinusStyle
        {
            get
            {
                return PPlusMinusStyle;
            }
            set
            {
                // Replaces and re-links the plus/minus style, then refreshes once for the change.
                PPlusMinusStyle = value;
                PPlusMinusStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if PlusMinusStyle should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializePlusMinusStyle()
        {
            return PPlusMinusStyle.IsDefault != true;
        }

        /// <summary>
        /// Of a different type from the other three sub-styles, but linked, re-linked and checked
        /// for defaults in the same way.
        /// </summary>
        protected NLTreeViewSelectionStyles PSelectionStyle = new NLTreeViewSelectionStyles();
        /// <summary>
        /// Indicates the style that will be applied to selection.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the Style that will be applied to Selection.")]
        public NLTreeViewSelectionStyles SelectionStyle
        {
            get
            {
                return PSelectionStyle;
            }
            set
            {
                // As in the other sub-style setters, a null value throws when Parent is set on the
                // next line.
                PSelectionStyle = value;
                PSelectionStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if SelectionStyle should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeSelectionStyle()
        {
            return PSelectionStyle.IsDefault != true;
        }

        /// <summary>
        /// A 13 by 13 default is compared against by ShouldSerializeCheckSize, ResetCheckSize and
        /// IsDefault, so all three must change together.
        /// </summary>
        protected Size PCheckSize = new Size(13, 13);
        /// <summary>
        /// Indicates the Size of CheckBox and RadioButton.
        /// </summary>
        [Description("Indicates the Size of CheckBox and RadioButton.")]
        public Size CheckSize
        {
            get
            {
                return PCheckSize;
            }
            set
            {
                PCheckSize = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if CheckSize should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeCheckSize()
        {
            // Either dimension alone counts. A size of (13, 14) is serialized; (13, 13) is not.
            return ((PCheckSize.Width != 13) || (PCheckSize.Height != 13));
        }
        public void ResetCheckSize()
        {
            // Goes through the property rather than the field, so DoRefresh runs and the reset is
            // repainted.
            CheckSize = new Size(13, 13);
        }

        /// <summary>
        /// The 9 by 9 default is repeated in ShouldSerializePlusMinusSize, ResetPlusMinusSize and
        /// IsDefault.
        /// </summary>
        protected Size PPlusMinusSize = new Size(9, 9);
        /// <summary>
        /// Indicates the Size of PlusMinus.
        /// </summary>
        [Description("Indicates the Size of PlusMinus.")]
        public Size PlusMinusSize
        {
            get
            {
                return PPlusMinusSize;
            }
            set
            {
                PPlusMinusSize = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if PlusMinusSize should b e serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializePlusMinusSize()
        {
            // A size of (9, 9) is left out of designer code; (10, 9) or (9, 12) is written.
            return ((PPlusMinusSize.Width != 9) || (PPlusMinusSize.Height != 9));
        }
        public void ResetPlusMinusSize()
        {
            // Like ResetCheckSize, this resets through the setter so a refresh follows.
            PlusMinusSize = new Size(9, 9);
        }

        /// <summary>
        /// Has no initializer, so the field starts at the enum's zero value. The DefaultValue
        /// attribute and IsDefault both take After as the default.
        /// </summary>
        protected NLTreeNodeDescriptionTextAlignment PDescriptionAlignment;
        /// <summary>
        /// Indicates the Alignment of Description Text.
        /// </summary>
        [DefaultValue(NLTreeNodeDescriptionTextAlignment.After)]
        [Category("Appearance")]
        [Description("Indicates the Alignment of Description Text.")]
        public NLTreeNodeDescriptionTextAlignment DescriptionAlignment
        {
            get
            {
                return PDescriptionAlignment;
            }
            set
            {
                PDescriptionAlignment = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Custom is the default checked both by the attribute and by IsDefault.
        /// </summary>
        protected TreeViewItemVisualStyles PItemVisualStyle = TreeViewItemVisualStyles.Custom;
        /// <summary>
        /// Indicates the VisualStyle of CheckBox/RadioButton/PlusMinus.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the VisualStyle of CheckBox/RadioButton/PlusMinus.")]
        [DefaultValue(TreeViewItemVisualStyles.Custom)]
        public TreeViewItemVisualStyles ItemVisualStyle
        {
            get
            {
                return PItemVisualStyle;
            }
            set
            {
                PItemVisualStyle = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// IsDefault requires this flag to still be true.
        /// </summary>
        protected bool PEnableThemes = true;

        /// <summary>
        /// Causes the CheckBox/RadioButton/PlusMinus to be drawn themed on supported environments.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Causes the CheckBox/RadioButton/PlusMinus to be drawn themed on supported environments.")]
        public bool EnableThemes
        {
            get
            {
                return PEnableThemes;
            }
            set
            {
                PEnableThemes = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Any int is stored as given. No bound is applied before the refresh.
        /// </summary>
        protected int PMinimumHeight = 16;
        /// <summary>
        /// Indicates the minimum height of a node.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(16)]
        [Description("Indicates the minimum height of a node.")]
        public int MinimumHeight
        {
            get
            {
                return PMinimumHeight;
            }
            set
            {
                PMinimumHeight = value;
                DoRefresh();
            }
        }
        protected PlusMinusSystemVisualStyles PPlusMinusSystemVisualStyle = PlusMinusSystemVisualStyles.Default;

        /// <summary>
        /// Indicates the VisualStyle of System type PlusMinus.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(PlusMinusSystemVisualStyles.Default)]
        [Description("Indicates the VisualStyle of System type PlusMinus.")]
        public PlusMinusSystemVisualStyles PlusMinusSystemVisualStyle
        {
            get
            {
                return PPlusMinusSystemVisualStyle;
            }
            set
            {
                PPlusMinusSystemVisualStyle = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// The four vertical alignments (plus/minus, text, check and image) are independent, and
        /// each defaults to Middle in both its attribute and IsDefault.
        /// </summary>
        protected VerticalAlignment PPlusMinusAlignment = VerticalAlignment.Middle;

        /// <summary>
        /// Indicates the alignment of PlusMinus.
        /// </summary>
        [DefaultValue(VerticalAlignment.Middle)]
        [Category("Appearance")]
        [Description("Indicates the alignment of PlusMinus.")]
        public VerticalAlignment PlusMinusAlignment
        {
            get
            {
                return PPlusMinusAlignment;
            }
            set
            {
                PPlusMinusAlignment = value;
                DoRefresh();
            }
        }

        protected VerticalAlignment PTextAlignment = VerticalAlignment.Middle;
        /// <summary>
        /// Indicates the alignment of Text.
        /// </summary>
        [DefaultValue(VerticalAlignment.Middle)]
        [Description("Indicates the alignment of Text.")]
        [Category("Appearance")]
        public VerticalAlignment TextAlignment
        {
            get
            {
                return PTextAlignment;
            }
            set
            {
                PTextAlignment = value;
                DoRefresh();
            }
        }
        protected VerticalAlignment PCheckAlignment = VerticalAlignment.Middle;

        /// <summary>
        /// Indicates the alignment of Check.
        /// </summary>
        [DefaultValue(VerticalAlignment.Middle)]
        [Category("Appearance")]
        [Description("Indicates the alignment of Check.")]
        public VerticalAlignment CheckAlignment
        {
            get
            {
                return PCheckAlignment;
            }
            set
            {
                PCheckAlignment = value;
                DoRefresh();
            }
        }

        protected VerticalAlignment PImageAlignment = VerticalAlignment.Middle;
        /// <summary>
        /// Indicates the alignment of Image.
        /// </summary>
        [Description("Indicates the alignment of Image.")]
        [DefaultValue(VerticalAlignment.Middle)]
        [Category("Appearance")]
        public VerticalAlignment ImageAlignment
        {
            get
            {
                return PImageAlignment;
            }
            set
            {
                PImageAlignment = value;
                DoRefresh();
            }
        }

        /// <summary>
        /// Black is the default used by ShouldSerializeDragDropIndicatorColor,
        /// ResetDragDropIndicatorColor and IsDefault. This property carries no DefaultValue
        /// attribute, so those methods decide serialization.
        /// </summary>
        protected Color PDragDropIndicatorColor = Color.Black;
        /// <summary>
        /// Indicates the DragDropIndicatorColor of Item.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the DragDropIndicatorColor of Item.")]
        public Color DragDropIndicatorColor
        {
            get
            {
                return PDragDropIndicatorColor;
            }
            set
            {
                PDragDropIndicatorColor = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if DragDropIndicatorColor should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeDragDropIndicatorColor()
        {
            // Color equality also compares how a color was made. A color built with
            // Color.FromArgb(255, 0, 0, 0) is therefore not equal to Color.Black and would still
            // be serialized.
            return DragDropIndicatorColor.Equals(Color.Black) != true;
        }
        public void ResetDragDropIndicatorColor()
        {
            // Assigned through the property, so the refresh runs.
            DragDropIndicatorColor = Color.Black;
        }

        /// <summary>
        /// An indent of 11 is the default checked by IsDefault. Any int is accepted by the setter.
        /// </summary>
        protected int PIndent = 11;
        /// <summary>
        /// Indicates the indentation width of child nodes.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(11)]
        [Description("Indicates the indentation width of child nodes.")]
        public int Indent
        {
            get
            {
                return PIndent;
            }
            set
            {
                // The stored indent takes effect only through the refresh that follows. Nothing
                // else is recalculated here.
                PIndent = value;
                DoRefresh();
            }
        }

        #endregion

        #region "IDefault members"

        /// <summary>
        /// Indicates if the object has default values
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                // True only when all four sub-styles report their defaults and every other setting
                // still equals its starting value. A single change, such as Indent set to 12,
                // makes the whole style non-default. A new property needs a term here, or a style
                // changed only in that property would still count as default.
                return PCheckBoxStyle.IsDefault && PRadioButtonStyle.IsDefault && PPlusMinusStyle.IsDefault && PSelectionStyle.IsDefault && PCheckSize.Width == 13 && PCheckSize.Height == 13 && PPlusMinusSize.Width == 9 && PPlusMinusSize.Height == 9 && PItemVisualStyle == TreeViewItemVisualStyles.Custom && PEnableThemes == true && PMinimumHeight == 16 && PPlusMinusSystemVisualStyle == PlusMinusSystemVisualStyles.Default && PTextAlignment == VerticalAlignment.Middle && PCheckAlignment == VerticalAlignment.Middle && PPlusMinusAlignment == VerticalAlignment.Middle && PImageAlignment == VerticalAlignment.Middle && PDragDropIndicatorColor == Color.Black && PIndent == 11 && PDescriptionAlignment == NLTreeNodeDescriptionTextAlignment.After;
            }
        }

        #endregion

        #region "IRefreshable Members"

        /// <summary>
        /// Set by whatever owns this style, and the only route by which refresh requests leave this
        /// object. Null until assigned.
        /// </summary>
        internal IRefreshable Parent;
        /// <summary>
        /// Refreshes itself
        /// </summary>
        public void DoRefresh()
        {
            // With no owner yet, for example while the style is being built, the request is
            // dropped.
            if (Parent != null)
            {
                Parent.DoRefresh();
            }
        }
        /// <summary>
        /// Invalidates part of itself to refresh
        /// </summary>
        /// <param name="RefreshRectangle"></param>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            // The rectangle is forwarded unchanged, so it must already be in the coordinates the
            // Parent expects.
            if (Parent != null)
            {
                Parent.DoRefresh(RefreshRectangle);
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// Constructor of class NLTreeViewNodeStyle
        /// </summary>
        public NLTreeViewNodeStyle()
        {
            // Gives each sub-style this object as its Parent. Whatever a sub-style forwards to its
            // Parent then reaches DoRefresh here and, from there, this object's own Parent.
            PCheckBoxStyle.Parent = this;
            PRadioButtonStyle.Parent = this;
            PPlusMinusStyle.Parent = this;
            PSelectionStyle.Parent = this;
        }

        #endregion
    }
}
