/*
 * Holds the optional overrides that one state of a navigation list button item lays over its base
 * styles: background fill, image, border and text. Every field starts at a value that means not
 * set (Color.Empty, an empty blend collection, -1, LinearGradient, Rectangular or null). IsDefault
 * and the ShouldSerialize methods test against those same values. The internal Update methods copy
 * only the set values onto a PaintStyle, ForegroundImageStyle, BorderStyle or TextStyle passed in
 * by the caller, leaving every other property of that object as it was. Each property setter
 * stores its value and then asks Parent, when one is attached, to refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Design;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    #region Item

    /// <summary>
    /// Holds common Settings of the NavigationListItem State.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NLNavigationListButtonItemStateStyleConverter))]
    public class NLNavigationListButtonItemStateStyle : IRefreshable, IDisposable, IDefault
    {
        #region Data Members And Constructor

        /// <summary>
        /// Color.Empty marks the gradient start as not set, so UpdatePaintStyle then keeps the
        /// target's own colour; the other colour fields below use the same rule.
        /// </summary>
        private Color PBackgroundGradientStartColor = Color.Empty;

        private Color PBackgroundGradientEndColor = Color.Empty;

        private Color PBackgroundSolidColor = Color.Empty;

        private GradientBlendCollection PBackgroundGradientBlend = new GradientBlendCollection();

        /// <summary>
        /// -1 stands for no angle; any other value, 0 included, replaces the target's
        /// GradientAngle.
        /// </summary>
        private float PBackgroundGradientAngle = -1;

        /// <summary>
        /// LinearGradient doubles as the not-set value: UpdatePaintStyle copies only other paint
        /// types, so this style never switches a target back to LinearGradient.
        /// </summary>
        private PaintTypes PBackgroundPaintType = PaintTypes.LinearGradient;

        /// <summary>
        /// Null leaves the target's image alone; when an image is set, each update hands the target
        /// a clone of it.
        /// </summary>
        private Image PImage = null;

        private Color PBorderGradientStartColor = Color.Empty;

        private Color PBorderGradientEndColor = Color.Empty;

        private Color PBorderSolidColor = Color.Empty;

        /// <summary>
        /// As with the background blend, an empty collection means the target's border blend is
        /// kept.
        /// </summary>
        private GradientBlendCollection PBorderGradientBlend = new GradientBlendCollection();

        private float PBorderGradientAngle = -1;

        private BorderPaintTypes PBorderPaintType = BorderPaintTypes.LinearGradient;

        /// <summary>
        /// Rectangular is the not-set value; only another BorderType is copied onto the target.
        /// </summary>
        private BorderTypes PBorderBorderType = BorderTypes.Rectangular;

        /// <summary>
        /// Null keeps the target's font; a set font is cloned into the target on each update.
        /// </summary>
        private Font PTextFont = null;

        private Color PTextForeColor = Color.Empty;

        private Color PTextBackColor = Color.Empty;


        /// <summary>
        /// Receives the refresh requests of every setter; while it is null, both DoRefresh
        /// overloads do nothing.
        /// </summary>
        internal IRefreshable Parent;

        /// <summary>
        /// Initialize and instance of NLNavigationListButtonItemStateStyle class.
        /// </summary>
        public NLNavigationListButtonItemStateStyle()
        {
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Raises the Refresh Event.
        /// </summary>
        public void DoRefresh()
        {
            // A style with no Parent attached only stores new values; nothing is repainted.
            if (this.Parent != null)
            {
                this.Parent.DoRefresh();
            }
        }

        /// <summary>
        /// Raises the Refresh Event.
        /// </summary>
        /// <param name="RefreshRectangle">The Area which should be refreshed</param>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (this.Parent != null)
            {
                // The rectangle is passed through unchanged for the owner to redraw just that
                // area.
                this.Parent.DoRefresh(RefreshRectangle);
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
        }
        
        /// <summary>
        /// Returns whether all properties are Default.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                // Each term tests one field against its initial value, so a field added to this
                // class needs a matching term here, or a style that differs only in that field
                // still reports itself as default.
                return (this.PBackgroundGradientStartColor == Color.Empty && this.PBackgroundGradientEndColor == Color.Empty && this.PBackgroundSolidColor == Color.Empty &&
                    this.PBackgroundGradientBlend.Count == 0 && this.PBackgroundGradientAngle == -1 && this.PBackgroundPaintType == PaintTypes.LinearGradient && this.PImage == null &&
                    this.PBorderGradientStartColor == Color.Empty && this.PBorderGradientEndColor == Color.Empty && this.PBorderSolidColor == Color.Empty &&
                    this.PBorderGradientBlend.Count == 0 && this.PBorderGradientAngle == -1 && this.PBorderPaintType == BorderPaintTypes.LinearGradient && this.PBorderBorderType == BorderTypes.Rectangular &&
                    this.PTextFont == null && this.PTextForeColor == Color.Empty && this.PTextBackColor == Color.Empty);
            }
        }

        #endregion

        #region Public Properties
        
        /// <summary>
        /// Indicates the Start color of Gradient drawing.
        /// </summary>
        [Description("Indicates the Start color of Gradient drawing.")]
        public Color BackgroundGradientStartColor
        {
            get
            {
                return this.PBackgroundGradientStartColor;
            }
            set
            {
                // The value is stored before the refresh is raised, so the owner repaints with the
                // new colour; every setter in this class follows that order.
                this.PBackgroundGradientStartColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BackgroundGradientStartColor.
        /// </summary>
        public bool ShouldSerializeBackgroundGradientStartColor()
        {
            // The designer writes the colour only when it differs from Color.Empty, the same value
            // ResetBackgroundGradientStartColor restores.
            return !this.PBackgroundGradientStartColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the BackgroundGradientStartColor.
        /// </summary>
        public void ResetBackgroundGradientStartColor()
        {
            // Goes through the property rather than the field, so resetting also raises a refresh.
            this.BackgroundGradientStartColor = Color.Empty;
        }

        /// <summary>
        /// Indicates the End color of Gradient drawing.
        /// </summary>
        [Description("Indicates the End color of Gradient drawing.")]
        public Color BackgroundGradientEndColor
        {
            get
            {
                return this.PBackgroundGradientEndColor;
            }
            set
            {
                this.PBackgroundGradientEndColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BackgroundGradientEndColor.
        /// </summary>
        public bool ShouldSerializeBackgroundGradientEndColor()
        {
            return !this.PBackgroundGradientEndColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the BackgroundGradientEndColor.
        /// </summary>
        public void ResetBackgroundGradientEndColor()
        {
            this.BackgroundGradientEndColor = Color.Empty;
        }

        /// <summary>
        /// Indicates the Solid color of drawing.
        /// </summary>
        [Description("Indicates the Solid color of drawing.")]
        public Color BackgroundSolidColor
        {
            get
            {
                return this.PBackgroundSolidColor;
            }
            set
            {
                this.PBackgroundSolidColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BackgroundSolidColor.
        /// </summary>
        public bool ShouldSerializeBackgroundSolidColor()
        {
            return !this.PBackgroundSolidColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the BackgroundSolidColor.
        /// </summary>
        public void ResetBackgroundSolidColor()
        {
            this.BackgroundSolidColor = Color.Empty;
        }

        /// <summary>
        /// Indicates the Blend Factor and Positions for Gradient drawing.
        /// </summary>
        [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientBlendCollection BackgroundGradientBlend
        {
            get
            {
                return this.PBackgroundGradientBlend;
            }
            set
            {
                // The reference is stored as given, so later edits to the passed-in collection
                // show up in this style.
                this.PBackgroundGradientBlend = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BackgroundGradientBlend.
        /// </summary>
        public bool ShouldSerializeBackgroundGradientBlend()
        {
            // An empty collection is the not-set state, so only a non-empty blend is serialized.
            return !(this.PBackgroundGradientBlend.Count == 0);
        }

        /// <summary>
        /// Resets the BackgroundGradientBlend.
        /// </summary>
        public void ResetBackgroundGradientBlend()
        {
            // Assigns a fresh empty collection instead of clearing the current one, so a
            // collection handed in earlier through the setter keeps its entries.
            this.BackgroundGradientBlend = new GradientBlendCollection();
        }
        
        /// <summary>
        /// Indicates the Angle for the Gradient drawing.
        /// </summary>
        [Description("Indicates the Angle for the Gradient drawing.")]
        [DefaultValue((float)(-1))]
        [Editor(typeof(GradientAngleUITypeEditor), typeof(UITypeEditor))]
        public float BackgroundGradientAngle
        {
            get
            {
                return this.PBackgroundGradientAngle;
            }
            set
            {
                // Any float is kept without a range check; only the exact value -1 reads as not
                // set.
                this.PBackgroundGradientAngle = value;
                this.DoRefresh();
            }
        }
        
        /// <summary>
        /// Indicates the type of painting whether it should be LinearGradient or Solid.
        /// </summary>
        [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
        [DefaultValue(PaintTypes.LinearGradient)]
        public PaintTypes BackgroundPaintType
        {
            get
            {
                return this.PBackgroundPaintType;
            }
            set
            {
                this.PBackgroundPaintType = value;
                this.DoRefresh();
            }
        }


        /// <summary>
        /// Indicates the  Image to be used to draw.
        /// </summary>
        [Description("Indicates the  Image to be used to draw.")]
        [DefaultValue(null)]
        public Image Image
        {
            get
            {
                return this.PImage;
            }
            set
            {
                // Stored as given; clones are made only when UpdateForegroundImageStyle applies
                // it.
                this.PImage = value;
                this.DoRefresh();
            }
        }


        /// <summary>
        /// Indicates the Start color of Gradient drawing.
        /// </summary>
        [Description("Indicates the Start color of Gradient drawing.")]
        public Color BorderGradientStartColor
        {
            get
            {
                return this.PBorderGradientStartColor;
            }
            set
            {
                this.PBorderGradientStartColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BorderGradientStartColor.
        /// </summary>
        public bool ShouldSerializeBorderGradientStartColor()
        {
            return !this.PBorderGradientStartColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the BorderGradientStartColor.
        /// </summary>
        public void ResetBorderGradientStartColor()
        {
            this.BorderGradientStartColor = Color.Empty;
        }

        /// <summary>
        /// Indicates the End color of Gradient drawing.
        /// </summary>
        [Description("Indicates the End color of Gradient drawing.")]
        public Color BorderGradientEndColor
        {
            get
            {
                return this.PBorderGradientEndColor;
            }
            set
            {
                this.PBorderGradientEndColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BorderGradientEndColor.
        /// </summary>
        public bool ShouldSerializeBorderGradientEndColor()
        {
            return !this.PBorderGradientEndColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the BorderGradientEndColor.
        /// </summary>
        public void ResetBorderGradientEndColor()
        {
            this.BorderGradientEndColor = Color.Empty;
        }

        /// <summary>
        /// Indicates the Solid color of drawing.
        /// </summary>
        [Description("Indicates the Solid color of drawing.")]
        public Color BorderSolidColor
        {
            get
            {
                return this.PBorderSolidColor;
            }
            set
            {
                this.PBorderSolidColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BorderSolidColor.
        /// </summary>
        public bool ShouldSerializeBorderSolidColor()
        {
            return !this.PBorderSolidColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the BorderSolidColor.
        /// </summary>
        public void ResetBorderSolidColor()
        {
            this.BorderSolidColor = Color.Empty;
        }

        /// <summary>
        /// Indicates the Blend Factor and Positions for Gradient drawing.
        /// </summary>
        [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientBlendCollection BorderGradientBlend
        {
            get
            {
                return this.PBorderGradientBlend;
            }
            set
            {
                this.PBorderGradientBlend = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the BorderGradientBlend.
        /// </summary>
        public bool ShouldSerializeBorderGradientBlend()
        {
            return !(this.PBorderGradientBlend.Count == 0);
        }

        /// <summary>
        /// Resets the BorderGradientBlend.
        /// </summary>
        public void ResetBorderGradientBlend()
        {
            this.BorderGradientBlend = new GradientBlendCollection();
        }

        /// <summary>
        /// Indicates the Angle for the Gradient drawing.
        /// </summary>
        [Description("Indicates the Angle for the Gradient drawing.")]
        [DefaultValue((float)(-1))]
        [Editor(typeof(GradientAngleUITypeEditor), typeof(UITypeEditor))]
        public float BorderGradientAngle
        {
            get
            {
                return this.PBorderGradientAngle;
            }
            set
            {
                this.PBorderGradientAngle = value;
                this.DoRefresh();
            }
        }
        
        /// <summary>
        /// Indicates the type of painting whether it should be LinearGradient or Solid.
        /// </summary>
        [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
        [DefaultValue(BorderPaintTypes.LinearGradient)]
        public BorderPaintTypes BorderPaintType
        {
            get
            {
                return this.PBorderPaintType;
            }
            set
            {
                this.PBorderPaintType = value;
                this.DoRefresh();
            }
        }


        /// <summary>
        /// Indicates the BorderType of the Border to be drawn.
        /// </summary>
        [Description("Indicates the BorderType of the Border to be drawn.")]
        [DefaultValue(BorderTypes.Rectangular)]
        public BorderTypes BorderBorderType
        {
            get
            {
                return this.PBorderBorderType;
            }
            set
            {
                // Choosing Rectangular here makes UpdateBorderStyle keep whatever BorderType the
                // target already has.
                this.PBorderBorderType = value;
                this.DoRefresh();
            }
        }


        /// <summary>
        /// Indicates the Font of the Text to be drawn.
        /// </summary>
        [Description("Indicates the Font of the Text to be drawn.")]
        [DefaultValue(null)]
        public Font TextFont
        {
            get
            {
                return this.PTextFont;
            }
            set
            {
                // Font and Image rely on DefaultValue(null) rather than ShouldSerialize and Reset
                // methods, so the designer treats null as their default.
                this.PTextFont = value;
                this.DoRefresh();
            }
        }
        
        /// <summary>
        /// Indicates the Color of the Text to be drawn.
        /// </summary>
        [Description("Indicates the Color of the Text to be drawn.")]
        public Color TextForeColor
        {
            get
            {
                return this.PTextForeColor;
            }
            set
            {
                this.PTextForeColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the TextForeColor.
        /// </summary>
        public bool ShouldSerializeTextForeColor()
        {
            return !this.PTextForeColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the TextForeColor.
        /// </summary>
        public void ResetTextForeColor()
        {
            this.TextForeColor = Color.Empty;
        }


        /// <summary>
        /// Indicates the Color which is used for Drop and Block shadow part of the Text to be drawn.
        /// </summary>
        [Description("Indicates the Color which is used for Drop and Block shadow part of the Text to be drawn.")]
        public Color TextBackColor
        {
            get
            {
                return this.PTextBackColor;
            }
            set
            {
                // UpdateTextStyle copies this to TextStyle.BackColor, which the description ties
                // to drop and block text shadows.
                this.PTextBackColor = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the TextBackColor.
        /// </summary>
        public bool ShouldSerializeTextBackColor()
        {
            return !this.PTextBackColor.Equals(Color.Empty);
        }

        /// <summary>
        /// Resets the TextBackColor.
        /// </summary>
        public void ResetTextBackColor()
        {
            this.TextBackColor = Color.Empty;
        }
        
        #endregion
        
        #region Internal Methods

        /// <summary>
        /// Overlays the background settings on MyPaintStyle one property at a time. Example: with
        /// only BackgroundSolidColor set to red and BackgroundPaintType set to Solid, the target
        /// keeps its gradient colours, blend and angle but gets SolidColor red and PaintType Solid.
        /// </summary>
        internal void UpdatePaintStyle(PaintStyle MyPaintStyle)
        {
            // Each colour is tested against Color.Empty on its own, so any mix of set and unset
            // colours is applied.
            if (this.PBackgroundGradientStartColor != Color.Empty)
            {
                MyPaintStyle.GradientStartColor = this.PBackgroundGradientStartColor;
            }
            if (this.PBackgroundGradientEndColor != Color.Empty)
            {
                MyPaintStyle.GradientEndColor = this.PBackgroundGradientEndColor;
            }
            if (this.PBackgroundSolidColor != Color.Empty)
            {
                MyPaintStyle.SolidColor = this.PBackgroundSolidColor;
            }
            // Count greater than zero is the set test; an empty collection leaves the target's
            // blend untouched.
            if (this.PBackgroundGradientBlend.Count > 0)
            {
                // Clearing first makes the target hold exactly this style's entries rather than a
                // mix with its own.
                MyPaintStyle.GradientBlend.Clear();
                GradientBlend CurBlend;
                foreach (GradientBlend MyBlend in this.PBackgroundGradientBlend)
                {
                    // Each entry is copied into a new GradientBlend, so the target never shares a
                    // blend object with this style and later edits to these entries do not reach
                    // it.
                    CurBlend = new GradientBlend();
                    CurBlend.Factor = MyBlend.Factor;
                    CurBlend.Position = MyBlend.Position;
                    MyPaintStyle.GradientBlend.Add(CurBlend);
                }
            }
            // The comparison is exact; an angle of precisely -1 can never be applied.
            if (this.PBackgroundGradientAngle != -1)
            {
                MyPaintStyle.GradientAngle = this.PBackgroundGradientAngle;
            }
            if (this.PBackgroundPaintType != PaintTypes.LinearGradient)
            {
                MyPaintStyle.PaintType = this.PBackgroundPaintType;
            }
        }
        
        /// <summary>
        /// Same as the two-argument overload with Disabled false, so with no Image set the target's
        /// image is left untouched.
        /// </summary>
        internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle)
        {
            this.UpdateForegroundImageStyle(MyForegroundImageStyle, false);
        }

        /// <summary>
        /// A set Image wins over Disabled: the target gets a clone of it as is, not greyed. With no
        /// Image set and Disabled true, the target's current image, if it has one, is replaced by a
        /// greyed copy; with neither, nothing changes.
        /// </summary>
        internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle, bool Disabled)
        {
            if (this.PImage != null)
            {
                MyForegroundImageStyle.Image = (Image)this.PImage.Clone();
            }
            else if (Disabled)
            {
                if (MyForegroundImageStyle.Image != null)
                {
                    // The greyed copy has the source's size; a 16 by 16 image gives a 16 by 16
                    // bitmap.
                    Bitmap BMPClone = new Bitmap(MyForegroundImageStyle.Image.Width, MyForegroundImageStyle.Image.Height);
                    Graphics G = Graphics.FromImage(BMPClone);
                    // Draws the source in the system's disabled look at the bitmap's origin, with
                    // Transparent as the background colour argument.
                    ControlPaint.DrawImageDisabled(G, MyForegroundImageStyle.Image, 0, 0, Color.Transparent);
                    G.Dispose();
                    // The target now holds the greyed bitmap in place of its previous image.
                    MyForegroundImageStyle.Image = BMPClone;
                }
            }
        }

        /// <summary>
        /// Works like UpdatePaintStyle, but for the border, with one more override:
        /// BorderBorderType, copied only when it is not Rectangular.
        /// </summary>
        internal void UpdateBorderStyle(Draterio.Windows.Forms.v1.Common.BorderStyle MyBorderStyle)
        {
            if (this.PBorderGradientStartColor != Color.Empty)
            {
                MyBorderStyle.GradientStartColor = this.PBorderGradientStartColor;
            }
            if (this.PBorderGradientEndColor != Color.Empty)
            {
                MyBorderStyle.GradientEndColor = this.PBorderGradientEndColor;
            }
            if (this.PBorderSolidColor != Color.Empty)
            {
                MyBorderStyle.SolidColor = this.PBorderSolidColor;
            }
            // Same set test and copy-by-entry as the background blend, so the border target never
            // shares GradientBlend objects with this style.
            if (this.PBorderGradientBlend.Count > 0)
            {
                MyBorderStyle.GradientBlend.Clear();
                GradientBlend CurBlend;
                foreach (GradientBlend MyBlend in this.PBorderGradientBlend)
                {
                    CurBlend = new GradientBlend();
                    CurBlend.Factor = MyBlend.Factor;
                    CurBlend.Position = MyBlend.Position;
                    MyBorderStyle.GradientBlend.Add(CurBlend);
                }
            }
            if (this.PBorderGradientAngle != -1)
            {
                MyBorderStyle.GradientAngle = this.PBorderGradientAngle;
            }
            // As for the background, LinearGradient is the not-set value and is never copied.
            if (this.PBorderPaintType != BorderPaintTypes.LinearGradient)
            {
                MyBorderStyle.PaintType = this.PBorderPaintType;
            }
            if (this.PBorderBorderType != BorderTypes.Rectangular)
            {
                MyBorderStyle.BorderType = this.PBorderBorderType;
            }
        }

        /// <summary>
        /// The non-disabled case: only a set font and set colours are applied, and unset colours
        /// keep the target's.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle)
        {
            this.UpdateTextStyle(MyTextStyle,false);
        }

        /// <summary>
        /// For each colour a set value wins; when it is unset and Disabled is true, a system colour
        /// is used instead, so a disabled state greys the text even without colours of its own.
        /// Example: TextForeColor Empty with Disabled true gives ForeColor
        /// SystemColors.ControlDark.
        /// </summary>
        internal void UpdateTextStyle(TextStyle MyTextStyle, bool Disabled)
        {
            if (this.PTextFont != null)
            {
                // Cloned, so the target holds its own Font object rather than this style's.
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
                // Used only when Disabled is true and no TextBackColor is set; a set TextBackColor
                // is applied as is even when disabled.
                MyTextStyle.BackColor = SystemColors.ControlLightLight;
            }
        }

        #endregion
    }

    #endregion
}
