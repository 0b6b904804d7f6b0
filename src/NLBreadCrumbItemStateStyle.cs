/*
 * Holds optional overrides for how one state of a breadcrumb item is painted: background gradient
 * or solid fill, border and arrow colours, and text font and colours. Every field starts at an
 * unset marker (Color.Empty, a null font, an empty blend list, angle -1, paint type
 * LinearGradient), and UpdatePaintStyle and UpdateTextStyle copy only the fields that differ from
 * it into a PaintStyle or TextStyle, leaving the target's other values in place. Each property
 * setter calls DoRefresh, which passes the repaint request to Parent when one is attached. The
 * ShouldSerialize and Reset pairs and the attributes serve the Windows Forms designer, and two
 * converters at the end let it write NLAlertItem and NLAlertButtonStyle values as parameterless
 * constructor calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    [TypeConverter(typeof(NLBreadCrumbItemStateStyleConverter))]
    [Serializable()]
    public class NLBreadCrumbItemStateStyle : IRefreshable, IDisposable, IDefault
    {
        #region NLBreadCrumbItemStateStyle Members - Instance Fields
        /// <summary>
        /// Color.Empty here and in the other colour fields means unset; only colours that differ
        /// from it are copied onto a target.
        /// </summary>
        private Color PBackgroundGradientStartColor = Color.Empty;
        private Color PBackgroundGradientEndColor = Color.Empty;
        private Color PBackgroundSolidColor = Color.Empty;
        /// <summary>
        /// An empty list means unset; a non-empty list replaces the target's blend as a whole.
        /// </summary>
        private GradientBlendCollection PBackgroundGradientBlend = new GradientBlendCollection();
        /// <summary>
        /// -1 is the unset marker, so -1 itself can never be applied as an angle.
        /// </summary>
        private float PBackgroundGradientAngle = -1f;
        /// <summary>
        /// LinearGradient doubles as the unset value: only other paint types are copied, so this
        /// style never switches a target to LinearGradient.
        /// </summary>
        private PaintTypes PBackgroundPaintType = PaintTypes.LinearGradient;

        /// <summary>
        /// Stored, exposed through its property and counted by IsDefault; neither Update method
        /// copies it, nor the arrow colour below.
        /// </summary>
        private Color PBorderColor = Color.Empty;
        private Color PArrowColor = Color.Empty;    
         
        /// <summary>
        /// Null means unset; when set, UpdateTextStyle hands the target a clone.
        /// </summary>
        private Font PTextFont = null;
        private Color PTextForeColor = Color.Empty;    
        private Color PTextBackColor = Color.Empty;    

        /// <summary>
        /// Owner that receives refresh requests; while null, setting a property stores the value
        /// without any repaint.
        /// </summary>
        internal IRefreshable Parent;
        #endregion

        #region NLBreadCrumbItemStateStyle Members - Constructor/Destructor

        public NLBreadCrumbItemStateStyle()
        {
        }

        #endregion

        #region NLBreadCrumbItemStateStyle Members - Methods

        #region NLBreadCrumbItemStateStyle Members - Method, interface

        /// <summary>
        /// Forwards the repaint to the owner, if any, so the owner decides what to redraw.
        /// </summary>
        public void DoRefresh()
        {
            if (this.Parent != null)
                this.Parent.DoRefresh();
        }

        /// <summary>
        /// Same as DoRefresh but limited to the given area.
        /// </summary>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (this.Parent != null)
                this.Parent.DoRefresh(RefreshRectangle);
        }


        public void Dispose()
        {

        }


        #endregion

        #region NLBreadCrumbItemStateStyle Members - Method, internal

        /// <summary>
        /// Copies each set background field onto MyPaintStyle and leaves the rest untouched, so
        /// applying a second style after this one lets the later one win field by field.
        /// </summary>
        internal void UpdatePaintStyle(PaintStyle MyPaintStyle)
        {
            if (this.PBackgroundGradientStartColor != Color.Empty)
                MyPaintStyle.GradientStartColor = this.PBackgroundGradientStartColor;

            if( this.PBackgroundGradientEndColor != Color.Empty)
                MyPaintStyle.GradientEndColor = this.PBackgroundGradientEndColor;

            if( this.PBackgroundSolidColor != Color.Empty)
                MyPaintStyle.SolidColor = this.PBackgroundSolidColor;

            // The target's stops are cleared and rebuilt from new GradientBlend objects with the
            // same Factor and Position: two stops here leave exactly two fresh stops there, not
            // shared with this style.
            if (this.PBackgroundGradientBlend.Count > 0)
            {
                MyPaintStyle.GradientBlend.Clear();
                GradientBlend GradientBlendItem = null;
                foreach (GradientBlend Blend in this.PBackgroundGradientBlend)
                {
                    GradientBlendItem = new GradientBlend();
                    GradientBlendItem.Factor = Blend.Factor;
                    GradientBlendItem.Position = Blend.Position;
                    MyPaintStyle.GradientBlend.Add(GradientBlendItem);
                }
            }
            if (this.PBackgroundGradientAngle != -1)
                MyPaintStyle.GradientAngle = this.PBackgroundGradientAngle;

            if (PBackgroundPaintType != PaintTypes.LinearGradient)
                MyPaintStyle.PaintType = this.PBackgroundPaintType;      
        }

        /// <summary>
        /// Applies the text overrides as for an enabled item, with no fallback colours.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle)
        {
            this.UpdateTextStyle(MyTextStyle, false);
        }
        /// <summary>
        /// Disabled matters only for unset colours, where it supplies system fallbacks instead of
        /// leaving the target unchanged.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle, bool Disabled)
        {
            if (this.PTextFont != null)
                MyTextStyle.Font = (Font)this.PTextFont.Clone();

            if (this.PTextForeColor != Color.Empty)
                MyTextStyle.ForeColor = this.PTextForeColor;
            else if( Disabled == true )
                MyTextStyle.ForeColor = SystemColors.ControlDark;

            if (this.PTextBackColor != Color.Empty)
            {
                MyTextStyle.BackColor = this.PTextBackColor;
            }
            else if(Disabled == true)
            {
                // Same fallback rule as the fore colour, using ControlLightLight.
                MyTextStyle.BackColor = SystemColors.ControlLightLight;
            }

        }
        #endregion

        #endregion

        #region NLBreadCrumbItemStateStyle Members - Properties, Indexers
        /// <summary>
        /// Hidden from the property grid; true only when all eleven fields still hold their unset
        /// markers.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return PBackgroundGradientStartColor == Color.Empty 
                    && PBackgroundGradientEndColor == Color.Empty
                    && PBackgroundSolidColor == Color.Empty
                    && PBackgroundGradientBlend.Count == 0 
                    && PBackgroundGradientAngle == -1f 
                    && PBackgroundPaintType == PaintTypes.LinearGradient 
                    && PBorderColor == Color.Empty 
                    && PArrowColor == Color.Empty
                    && PTextFont == null 
                    && PTextForeColor == Color.Empty 
                    && PTextBackColor == Color.Empty;
            }
        }

        #region NLBreadCrumbItemStateStyle Members - Properties, public

        /// <summary>
        /// Like every setter below, stores the value and asks Parent to repaint.
        /// </summary>
        [Description("Indicates the Start color of Gradient drawing.")]
        public Color BackgroundGradientStartColor
        {
            get { return this.PBackgroundGradientStartColor; }
            set
            {
                this.PBackgroundGradientStartColor = value;
                this.DoRefresh();
            }
        }
        /// <summary>
        /// By Windows Forms designer convention, ShouldSerializeX decides whether X is written to
        /// generated code and ResetX backs the property grid's Reset command; Color.Empty counts as
        /// the default here.
        /// </summary>
        public bool ShouldSerializeBackgroundGradientStartColor()
        {
            return this.PBackgroundGradientStartColor.Equals(Color.Empty) == false;
        }
        public void ResetBackgroundGradientStartColor()
        {
            // Goes through the property, so a reset also triggers DoRefresh.
            this.BackgroundGradientStartColor = Color.Empty;
        }

        [Description("Indicates the End color of Gradient drawing.")]
        public Color BackgroundGradientEndColor
        {
            get { return this.PBackgroundGradientEndColor; }
            set
            {
                this.PBackgroundGradientEndColor = value;
                this.DoRefresh();
            }
        }
        public bool ShouldSerializeBackgroundGradientEndColor()
        {
            return this.PBackgroundGradientEndColor.Equals(Color.Empty) == false;
        }
        public void ResetBackgroundGradientEndColor()
        {
            this.BackgroundGradientEndColor = Color.Empty;
        }


        [Description("Indicates the Solid color of drawing.")]
        public Color BackgroundSolidColor
        {
            get { return this.PBackgroundSolidColor; }
            set
            {
                this.PBackgroundSolidColor = value;
                this.DoRefresh();
            }
        }
        public bool ShouldSerializeBackgroundSolidColor()
        {
            return this.PBackgroundSolidColor.Equals(Color.Empty) == false;
        }
        public void ResetBackgroundSolidColor()
        {
            this.BackgroundSolidColor = Color.Empty;
        }

        [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientBlendCollection BackgroundGradientBlend
        {
            get { return this.PBackgroundGradientBlend; }
            set
            {
                // The collection is kept by reference, so later edits to it show in this style
                // without a DoRefresh.
                this.PBackgroundGradientBlend = value;
                this.DoRefresh();
            }
        }

        public bool ShouldSerializeBackgroundGradientBlend()
        {
            return !(this.PBackgroundGradientBlend.Count == 0);
        }
        public void ResetBackgroundGradientBlend()
        {
            // A new empty collection rather than Clear, so a collection handed in earlier is left
            // as it was.
            this.BackgroundGradientBlend = new GradientBlendCollection();
        }

        /// <summary>
        /// DefaultValue tells the designer that -1 needs no serializing, in place of a
        /// ShouldSerialize method.
        /// </summary>
        [Description("Indicates the Angle for the Gradient drawing.")]
        [DefaultValue(-1F)]
        [Editor(typeof(GradientAngleUITypeEditor), typeof(UITypeEditor))]
        public float BackgroundGradientAngle
        {
            get { return this.PBackgroundGradientAngle; }
            set
            {
                this.PBackgroundGradientAngle = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// LinearGradient is the default and is not written by the designer.
        /// </summary>
        [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
        [DefaultValue(PaintTypes.LinearGradient)]
        public PaintTypes BackgroundPaintType
        {
            get { return this.PBackgroundPaintType; }
            set
            {
                this.PBackgroundPaintType = value;
                this.DoRefresh();
            }
        }


        [Description("Indicates the Border color of drawing.")]
        public Color BorderColor
        {
            get { return this.PBorderColor; }
            set
            {
                this.PBorderColor = value;
                this.DoRefresh();
            }
        }
        public bool ShouldSerializeBorderColor()
        {
            return this.PBorderColor.Equals(Color.Empty) == false;
        }
        public void ResetBorderColor()
        {
            this.BorderColor = Color.Empty;
        }

        [Description("Indicates the Color to be used to draw the Arrow.")]
        public Color ArrowColor
        {
            get { return this.PArrowColor; }
            set
            {
                this.PArrowColor = value;
                this.DoRefresh();
            }
        }
        public bool ShouldSerializeArrowColor()
        {
            return this.PArrowColor.Equals(Color.Empty) == false;
        }
        public void ResetArrowColor()
        {
            this.ArrowColor = Color.Empty;
        }

        /// <summary>
        /// A null font is the default and is not serialized.
        /// </summary>
        [DefaultValue(null)]
        [Description("Indicates the Font of the text to be drawn.")]
        public Font TextFont
        {
            get { return this.PTextFont; }
            set
            {
                // The Font reference is stored as given; cloning happens only when it is applied
                // in UpdateTextStyle.
                this.PTextFont = value;
                this.DoRefresh();
            }
        }

        [Description("Indicates the Color of the text to be drawn.")]
        public Color TextForeColor
        {
            get { return this.PTextForeColor; }
            set
            {
                this.PTextForeColor = value;
                this.DoRefresh();
            }
        }
        public bool ShouldSerializeTextForeColor()
        {
            return this.PTextForeColor.Equals(Color.Empty) == false;
        }
        public void ResetTextForeColor()
        {
            this.TextForeColor = Color.Empty;
        }

        [Description("Indicates the Color which is used for Drop and Block shadow part of the text to be drawn.")]
        public Color TextBackColor
        {
            get { return this.PTextBackColor; }
            set
            {
                this.PTextBackColor = value;
                this.DoRefresh();
            }
        }
        public bool ShouldSerializeTextBackColor()
        {
            return this.PTextBackColor.Equals(Color.Empty) == false;
        }
        public void ResetTextBackColor()
        {
            this.TextBackColor = Color.Empty;
        }
        #endregion
        #endregion
    }

    #region class NLAlertItemConverter
    /// <summary>
    /// Lets the designer serialize an NLAlertItem as a constructor call and shows the object with
    /// empty text in the property grid, its members reached by expanding it.
    /// </summary>
    class NLAlertItemConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // Describes a call to the public parameterless constructor with no arguments;
                // isComplete false tells the serializer it must still write the object's
                // properties afterwards.
                System.Reflection.ConstructorInfo constructorInfoObj = typeof(NLAlertItem).GetConstructor(Type.EmptyTypes);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructorInfoObj, null, false);
            }
            // Empty text beside the expandable row in the property grid.
            if (destType == typeof(string))
                return "";

            return base.ConvertTo(context, culture, value, destType);
        }

    }
    #endregion class NLAlertItemConverter

    #region class NLAlertButtonStyleConverter
    /// <summary>
    /// Same designer support as NLAlertItemConverter, for NLAlertButtonStyle values.
    /// </summary>
    class NLAlertButtonStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // Parameterless constructor call with no arguments; the properties are written
                // separately because the description is marked incomplete.
                System.Reflection.ConstructorInfo constructorInfoObj = typeof(NLAlertButtonStyle).GetConstructor(Type.EmptyTypes);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructorInfoObj, null, false);
            }
            // Empty text beside the expandable row, as for alert items.
            if (destType == typeof(string))
                return "";

            return base.ConvertTo(context, culture, value, destType);
        }

    }
    #endregion class NLAlertButtonStyleConverter

}
