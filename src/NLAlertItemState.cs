/*
 * NLAlertItemStateStylesConverter lets the designer serializer rebuild NLAlertItemStateStyles
 * through its parameterless constructor, and shows it as empty text in the property grid.
 * NLAlertItemStateStyle holds three optional text overrides: font, fore color and back color. Each
 * setter forwards a refresh to the Parent IRefreshable, if one is set. UpdateTextStyle copies only
 * the overrides that are set onto a TextStyle, and substitutes system colours for unset colours
 * when the item is disabled.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;


using System.Drawing;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    #region Collection converter

    internal class NLAlertItemStateStylesConverter : ExpandableObjectConverter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destType);
        }

        /// <summary>
        /// The InstanceDescriptor has no arguments and isComplete is false. The serializer
        /// therefore creates the object with the parameterless constructor and then writes its
        /// properties one by one. Converting to string returns "", so the expandable row shows no
        /// summary text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                ConstructorInfo ctor = typeof(NLAlertItemStateStyles).GetConstructor(Type.EmptyTypes);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, null, false);
            }
            else if (destType == typeof(string))
            {
                return "";
            }

            return base.ConvertTo(context, culture, value, destType);
        }
    }

    #endregion

    #region NLAlertItemStateStyle Class

    [TypeConverter(typeof(NLAlertItemStateStyleConverter))] 
    [Serializable()]
    public class NLAlertItemStateStyle : IRefreshable, IDisposable, IDefault
    {

        #region Properties and related

            private Color PTextForeColor = Color.Empty;
            private Color PTextBackColor = Color.Empty;
            private Font PTextFont;

            /// <summary>
            /// Receives the refresh requests raised by property setters. While it is null those
            /// requests are dropped.
            /// </summary>
            internal IRefreshable Parent;

            public NLAlertItemStateStyle()
            {
            }

        #endregion

        #region Refresher Implementation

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

            public void Dispose()
            {                
            }
        #endregion

        #region ITextStyle Members

            /// <summary>
            /// True only when the font is null and both colours equal Color.Empty.
            /// Color.Transparent is not Color.Empty, so it counts as a set value.
            /// </summary>
            [Browsable(false)]
            public bool IsDefault
            {
                get
                {
                     return ( (PTextFont == null) && (PTextForeColor == Color.Empty) && (PTextBackColor == Color.Empty) );
                }
            }

            [DefaultValue(null)]
            [Description("Indicates the Font of the text to be drawn.")]
            public Font TextFont
            {
                get
                {
                    return PTextFont;
                }
                // Every assignment raises a refresh, even when the new value equals the old one.
                set
                {
                    this.PTextFont = value;
                    this.DoRefresh();
                }
            }

            [Description("Indicates the Color of the text to be drawn.")]
            public Color TextForeColor
            {
                get
                {
                    return PTextForeColor;
                }
                set
                {
                    this.PTextForeColor = value;
                    this.DoRefresh();
                }
            }

            /// <summary>
            /// Follows the designer's ShouldSerialize/Reset naming pattern, so a colour is written
            /// to designer code only when it differs from Color.Empty.
            /// </summary>
            public bool ShouldSerializeTextForeColor()
            {
                return !this.PTextForeColor.Equals(Color.Empty); 
            }

            public void ResetTextForeColor()
            {
                this.TextForeColor = Color.Empty; 
            }

            [Description("Indicates the Color which is used for Drop and Block shadow part of the text to be drawn.")]
            public Color TextBackColor
            {
                get
                {
                    return PTextBackColor;
                }
                set
                {
                    this.PTextBackColor = value;
                    this.DoRefresh();
                }
            }

            public bool ShouldSerializeTextBackColor()
            {
                return !this.PTextBackColor.Equals(Color.Empty); 
            }

            public void ResetTextBackColor()
            {
                this.TextBackColor = Color.Empty; 
            }

        #endregion

        /// <summary>
        /// Non-disabled form: settings that are not set leave the matching TextStyle values
        /// unchanged.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle)
        {
            UpdateTextStyle(MyTextStyle, false);
        }

        /// <summary>
        /// Copies only the overrides that are set. The font is cloned, so the TextStyle gets its
        /// own Font instance. When Disabled is true, unset colours fall back to ControlDark and
        /// ControlLightLight. For example, a disabled item with fore color Red and no back color
        /// ends with Red on ControlLightLight. The font is never replaced by a default.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle, Boolean Disabled)
        {
            if (this.PTextFont != null)
            {
                MyTextStyle.Font = (Font)this.PTextFont.Clone();
            }

            if (this.PTextForeColor != Color.Empty)
            {
                MyTextStyle.ForeColor = this.PTextForeColor;
            }
            else if (Disabled)
            {
                MyTextStyle.ForeColor = SystemColors.ControlDark; 
            }

            if (this.PTextBackColor != Color.Empty)
            {
                MyTextStyle.BackColor = this.PTextBackColor;
            }
            else if (Disabled)
            {
                MyTextStyle.BackColor = SystemColors.ControlLightLight;
            }            
        }
    }
    #endregion
}
