/*
 * Wraps the hover style for alert items in its own object, which sits between that style and
 * NLAlertStyle in the refresh chain. The hover style's Parent is this instance, and DoRefresh
 * forwards to whatever owns this object. IsDefault and ShouldSerializeHoverStyle let the designer
 * skip this object while the hover style is unchanged. A type converter at the end lets the
 * designer emit NLStepNavigatorItemStateStyle as a parameterless constructor call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
    {
/// <summary>
/// A collection of secondarry styles used to paint the <see cref="NLAlertItemStateStyles"></see> Control.
/// For internal use.
/// </summary>
    [TypeConverter(typeof(NLAlertItemStateStylesConverter))]
    [Serializable]
    public class NLAlertItemStateStyles : IRefreshable, IDefault
        {
/// <summary>
/// The Parent <see cref="IRefreshable"></see> container for this instance.
/// </summary>
        internal IRefreshable Parent;
/// <summary>
/// The Private <see cref="NLAlertItemStateStyle"></see> member that is 
/// exposed by the <see cref="HoverStyle"></see> property.
/// </summary>
        NLAlertItemStateStyle PHoverStyle = new NLAlertItemStateStyle();
/// <summary>
/// Instantiates A New instance of the <see cref="NLAlertItemStateStyles"></see> Class.
/// </summary>
        public NLAlertItemStateStyles()
            {
            // Links the initial hover style so its changes reach DoRefresh below; the HoverStyle
            // setter repeats this for a replacement object.
            PHoverStyle.Parent = this;
            }

/// <summary>
/// For Internal Use.
/// Calls the DoRefresh method of its <see cref="IRefreshable"></see> Parent.
/// </summary>
        public void DoRefresh()
            {
            // Parent is null until an owner sets it, as NLAlertStyle's constructor does; until
            // then the call does nothing.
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
                // With a single child, this object is default exactly when the hover style is;
                // NLAlertStyle.IsDefault reads this value through PStateStyles.
                return PHoverStyle.IsDefault;
                }
            }

/// <summary>Indicates the Style that will be applied when MousOverr.</summary>
            [Description("Indicates the Style that will be applied when Hover.")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public NLAlertItemStateStyle HoverStyle
                {
                get
                    {
                    return PHoverStyle;
                    }
                set
                    {
                    // Stores the caller's object by reference and parents it before refreshing. A
                    // null value throws on the Parent assignment after the field is overwritten.
                    PHoverStyle = value;
                    PHoverStyle.Parent = this;
                    DoRefresh();
                    }
                }

            /// <summary>
            /// Used at Design Time to check whether the <see cref="HoverStyle">"HoverStyle"</see>
            /// Property Should be serialized.
            /// </summary>
            public bool ShouldSerializeHoverStyle()
                {
                return !PHoverStyle.IsDefault;
                }
#endregion
        }

#region Designer Support
    /// <summary>
    /// Lets the property grid expand the style and lets the code serializer describe it by its
    /// constructor.
    /// </summary>
    internal class NLStepNavigatorItemStateStyleConverter : ExpandableObjectConverter
        {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
            {
            // Reporting support for InstanceDescriptor is what leads the code serializer to ask
            // ConvertTo for a construction description.
            if (destType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destType);
            }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
            {
            if (destType == typeof(InstanceDescriptor))
                {
                // Names the parameterless constructor with no arguments. Passing false for
                // isComplete tells the serializer that the descriptor alone does not capture the
                // object's state, so its properties are still written separately.
                System.Reflection.ConstructorInfo CI = typeof(NLStepNavigatorItemStateStyle).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(CI, null, false);
                }
            else if (destType == typeof(string))
                {
                // Text conversion always yields an empty string, so no summary text appears beside
                // the expandable entry.
                return "";
                }
            return base.ConvertTo(context, culture, value, destType);
            }
        }
#endregion

    }
