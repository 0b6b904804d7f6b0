/*
 * Holds the background, border, fore color and fore indent used to paint a tree view item. Each
 * property setter calls DoRefresh, which passes the request on to Parent when one is set. The two
 * nested styles get this object as Parent in the constructor and again whenever they are replaced.
 * IsDefault, the ShouldSerialize methods and the Reset methods all test against the same defaults,
 * so a designer writes only changed values. The converter class after it turns
 * NLTreeViewItemLocalStyle values into a parameterless constructor call for code generation, and
 * into an empty display string.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Windows.Forms.Design;

    using Draterio.Windows.Forms.v1.Common;

    /// <summary>
    /// NLTreeViewItemStyle class.
    /// </summary>
    [Serializable, TypeConverter(typeof(NLTreeViewItemStyleConverter))]
    public class NLTreeViewItemStyle : IRefreshable, IDisposable, IDefault
    {
        #region ' Fields '

        /// <summary>
        /// Stays null until the owner assigns it; until then every refresh request is dropped.
        /// </summary>
        internal IRefreshable Parent;

        // Style variables
        protected PaintStyle PBackgroundStyle = new PaintStyle();
        protected Draterio.Windows.Forms.v1.Common.BorderStyle PBorderStyle = new Draterio.Windows.Forms.v1.Common.BorderStyle();
        protected Color PForeColor = SystemColors.ControlText;
        /// <summary>
        /// The (2, 2) default is repeated by hand in IsDefault, ShouldSerializeForeIndent and
        /// ResetForeIndent, so a change here must be made in all four places.
        /// </summary>
        protected Point PForeIndent = new Point(2, 2);
        #endregion

        #region ' Events '
        #endregion

        #region ' Constructors / Destructors '
        public NLTreeViewItemStyle()
        {
            this.PBackgroundStyle.Parent = this;
            this.PBorderStyle.Parent = this;
        }
        #endregion

        #region ' Methods '
        #region Refresh
        public void DoRefresh()
        {
            if (this.Parent != null)
            {
                this.Parent.DoRefresh();
            }
        }

        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (this.Parent != null)
            {
                this.Parent.DoRefresh(RefreshRectangle);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes whichever nested styles are held at the time, including ones assigned through
        /// the setters.
        /// </summary>
        public void Dispose()
        {
            this.PBackgroundStyle.Dispose();
            this.PBorderStyle.Dispose();
        }

        #endregion
        #endregion

        #region ' Properties '
        #region IDefault Members
        /// <summary>
        /// Gets a boolean value indicating whether the NLTreeViewItemStyle is in default values
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                // True only when both nested styles report default and the color and both indent
                // coordinates equal their initial values.
                return ((this.PBackgroundStyle.IsDefault) &&
                    (this.PBorderStyle.IsDefault) &&
                    this.PForeColor == SystemColors.ControlText &&
                    this.PForeIndent.X == 2 &&
                    this.PForeIndent.Y == 2);
            }
        }
        #endregion

        #region Design time

        [Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Indicates the BackgroundStyle of the Selection.")]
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
        /// <summary>
        /// Returning false keeps an unchanged background out of the generated designer code.
        /// </summary>
        public bool ShouldSerializeBackgroundStyle()
        {
            return (!this.PBackgroundStyle.IsDefault);
        }

        [Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Indicates the BorderStyle of the Selection.")]
        public Draterio.Windows.Forms.v1.Common.BorderStyle BorderStyle
        {
            get { return this.PBorderStyle; }
            set
            {
                this.PBorderStyle = value;
                this.PBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeBorderStyle()
        {
            return (!this.PBorderStyle.IsDefault);
        }

        [Description("Indicates the ForeColor of Item."),
            Category("Appearance")]
        public Color ForeColor
        {
            get { return this.PForeColor; }
            set
            {
                this.PForeColor = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Color equality also compares the color's name and kind, so an ARGB color whose value
        /// merely matches ControlText still counts as changed and is serialized.
        /// </summary>
        public bool ShouldSerializeForeColor()
        {
            return (!this.PForeColor.Equals(SystemColors.ControlText));
        }
        public void ResetForeColor()
        {
            // Assigns through the property, so a reset also triggers DoRefresh.
            this.ForeColor = SystemColors.ControlText;
        }

        [Description("Indicates the ForeIndent of Item."),
        Category("Appearance")]
        public Point ForeIndent
        {
            get { return this.PForeIndent; }
            set
            {
                this.PForeIndent = value;
                DoRefresh();
            }
        }
        public bool ShouldSerializeForeIndent()
        {
            // Either coordinate differing from 2 is enough; for example (2, 3) is serialized.
            return ((this.PForeIndent.X != 2) || (this.PForeIndent.Y != 2));
        }
        public void ResetForeIndent()
        {
            this.ForeIndent = new Point(2, 2);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Makes values of NLTreeViewItemLocalStyle expandable in a property grid and generates them as
    /// a call to its parameterless constructor.
    /// </summary>
    internal class NLTreeViewItemLocalStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                ConstructorInfo constructor =
                    typeof(NLTreeViewItemLocalStyle).GetConstructor(Type.EmptyTypes);

                // No arguments, and isComplete false, which tells the serializer that the
                // constructor call alone does not restore the object, so its remaining properties
                // are written after it.
                return new InstanceDescriptor(constructor, null, false);
            }

            if (destType == typeof(string))
            {
                // An empty string, so the collapsed row in the grid shows no summary text for the
                // value.
                return "";
            }

            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
