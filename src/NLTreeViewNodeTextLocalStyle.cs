/*
 * Pairs a designer converter with a per-node text style. The converter lets generated designer
 * code recreate a local styles object through its parameterless constructor, and it gives every
 * value the same fixed display string in the property grid. The style holds optional fonts and
 * colors for a node's text and description text; null fonts and Color.Empty are its defaults. Each
 * setter stores the value and forwards a refresh to Parent when one is set.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Drawing.Design;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;


namespace Draterio.Windows.Forms.v1.NavigationLib
{
    internal class NLTreeViewNodeTextLocalStylesConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Adds InstanceDescriptor as a target so designer code generation can emit a constructor
        /// call; other targets fall back to the expandable-object behaviour.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                // Describes construction by the public parameterless constructor with no
                // arguments; isComplete false tells the designer serializer that the constructor
                // alone does not capture the object, so its properties are written after the
                // constructor call.
                ConstructorInfo constructor = typeof(NLTreeViewNodeTextLocalStyles).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(constructor, null, false);
            }
            else if (destType == typeof(string))
            {
                // The result does not depend on value, so every instance shows identically in the
                // grid.
                return "";
            }

            return base.ConvertTo(context, culture, value, destType);
        }
    }


    [Serializable]
    [TypeConverter(typeof(NLTreeViewNodeTextLocalStyleConverter))]
    public class NLTreeViewNodeTextLocalStyle : IRefreshable, IDefault
    {

        #region Methods


        public NLTreeViewNodeTextLocalStyle()
        {
        }


        public void DoRefresh()
        {
            if (Parent != null)
            {
                Parent.DoRefresh();
            }
        }


        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (Parent != null)
            {
                Parent.DoRefresh(RefreshRectangle);
            }
        }


        #endregion


        #region Properties


        /// <summary>
        /// True only while both fonts are null and both colors are Color.Empty; setting any one of
        /// the four makes it false.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return ((PTextFont == null) &&
                    (PDescriptionTextFont == null) &&
                    (PTextColor == Color.Empty) &&
                    (PDescriptionTextColor == Color.Empty));
            }
        }



        /// <summary>
        /// DefaultValue(null) lets the designer skip serializing the font while it is null, so no
        /// ShouldSerialize method is paired with it.
        /// </summary>
        [DefaultValue(null)]
        [Description("Indicates the DescriptionText Font.")]
        [Category("Appearance")]
        public Font DescriptionTextFont
        {
            get
            {
                return PDescriptionTextFont;
            }
            set
            {
                PDescriptionTextFont = value;
                DoRefresh();
            }
        }



        [Category("Appearance")]
        [Description("Indicates the Text Font.")]
        [DefaultValue(null)]
        public Font TextFont
        {
            get
            {
                return PTextFont;
            }
            set
            {
                PTextFont = value;
                DoRefresh();
            }
        }



        /// <summary>
        /// Has no DefaultValue attribute; the ShouldSerializeTextColor and ResetTextColor pair
        /// below handles designer serialization and reset instead.
        /// </summary>
        [Description("Indicates the ForeColor of the Text.")]
        [Category("Appearance")]
        public Color TextColor
        {
            get
            {
                return PTextColor;
            }
            set
            {
                PTextColor = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Example: Color.Empty returns false and nothing is written; any set color, even black,
        /// returns true.
        /// </summary>
        public bool ShouldSerializeTextColor()
        {
            return PTextColor.Equals(Color.Empty) == false;
        }
        /// <summary>
        /// Resets through the property setter, so a reset also triggers DoRefresh.
        /// </summary>
        public void ResetTextColor()
        {
            TextColor = Color.Empty;
        }



        [Category("Appearance")]
        [Description("Indicates the Color of the item description.")]
        public Color DescriptionTextColor
        {
            get
            {
                return PDescriptionTextColor;
            }
            set
            {
                PDescriptionTextColor = value;
                DoRefresh();
            }
        }
        public bool ShouldSerializeDescriptionTextColor()
        {
            return PDescriptionTextColor.Equals(Color.Empty) == false;
        }
        public void ResetDescriptionTextColor()
        {
            DescriptionTextColor = Color.Empty;
        }


        #endregion


        #region Fields


        // Fields
        //
        protected Font PTextFont;
        protected Font PDescriptionTextFont;
        protected Color PTextColor = Color.Empty;
        protected Color PDescriptionTextColor = Color.Empty;
        internal IRefreshable Parent;


        #endregion

    }
}
