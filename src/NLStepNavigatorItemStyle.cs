/*
 * Holds the appearance settings of a step navigator item: sign background and border, image, text,
 * Office color schemes, sign size, per-state styles and cursor. Each nested style object gets this
 * instance as its Parent at construction and again whenever a setter replaces it, so refresh
 * requests can be passed upward; simple-value setters call DoRefresh themselves. DoRefresh
 * continues to whatever Parent the owner assigns and does nothing while Parent is null. IsDefault
 * and the ShouldSerialize methods compare against the field initializers, so the designer writes
 * only values that differ from them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    [Serializable]
    [TypeConverter(typeof(NLStepNavigatorItemStyleConverter))]
    public class NLStepNavigatorItemStyle : IRefreshable, IDefault
    {

        // Fields
        //
        internal IRefreshable Parent;
        protected PaintStyle PSignBackgroundStyle = new PaintStyle();
        protected BorderStyle PSignBorderStyle = new BorderStyle();
        protected ForegroundImageStyle PImageStyle = new ForegroundImageStyle();
        protected TextStyle PTextStyle = new TextStyle();
        protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Blue;
        protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Blue;
        /// <summary>
        /// The 16 by 16 default is repeated in IsDefault and ShouldSerializeSignSize, so changing
        /// it here means changing both checks too.
        /// </summary>
        protected Size PSignSize = new Size(16, 16);
        protected NLStepNavigatorItemStateStyles PStateStyles = new NLStepNavigatorItemStateStyles();
        protected Cursor PCursor = Cursors.Hand;


        #region Constructor - Destructor






        /// <summary>
        /// Parent links are set here because field initializers cannot refer to this; without these
        /// assignments the nested styles' Parent would stay unset.
        /// </summary>
        public NLStepNavigatorItemStyle()
        {
            PSignBackgroundStyle.Parent = this;
            PSignBorderStyle.Parent = this;
            PTextStyle.Parent = this;
            PImageStyle.Parent = this;
            PStateStyles.Parent = this;
        }


        #endregion


        #region Methods


        /// <summary>
        /// Forwards to the parent only, so a style not yet attached to an owner changes without
        /// triggering any repaint.
        /// </summary>
        public void DoRefresh()
        {
            if (Parent != null)
            {
                Parent.DoRefresh();
            }
        }
        /// <summary>
        /// Same forwarding for a partial refresh, passing the rectangle through unchanged.
        /// </summary>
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
        /// True only when every nested style reports default and each simple value equals its
        /// initializer; for example, SignSize 16 by 24 alone makes it false.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return (PSignBackgroundStyle.IsDefault &&
                    PSignBorderStyle.IsDefault &&
                    PTextStyle.IsDefault &&
                    PImageStyle.IsDefault &&
                    (POffice2003Scheme == Office2003Schemes.Blue) &&
                    (POffice2007Scheme == Office2007Schemes.Blue) &&
                    (PSignSize == new Size(16, 16)) &&
                    PStateStyles.IsDefault &&
                    (PCursor == Cursors.Hand));
            }
        }



        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the SignBackgroundStyle of the NLStepNavigator Item.")]
        public PaintStyle SignBackgroundStyle
        {
            get
            {
                return PSignBackgroundStyle;
            }
            // The new object is stored and re-parented before refreshing; a null value is stored
            // and then throws NullReferenceException at the Parent assignment.
            set
            {
                PSignBackgroundStyle = value;
                PSignBackgroundStyle.Parent = this;
                DoRefresh();
            }
        }
        /// <summary>
        /// Content serialization is limited to a changed nested style, so an untouched style adds
        /// no designer code.
        /// </summary>
        public bool ShouldSerializeSignBackgroundStyle()
        {
            return PSignBackgroundStyle.IsDefault == false;
        }



        [Description("Indicates the SignBorderStyle of the NLStepNavigator Item.")]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderStyle SignBorderStyle
        {
            get
            {
                return PSignBorderStyle;
            }
            set
            {
                PSignBorderStyle = value;
                PSignBorderStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeSignBorderStyle()
        {
            return PSignBorderStyle.IsDefault == false;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the TextStyle of the Item.")]
        public TextStyle TextStyle
        {
            get
            {
                return PTextStyle;
            }
            set
            {
                PTextStyle = value;
                PTextStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeTextStyle()
        {
            return PTextStyle.IsDefault == false;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the ImageStyle of the Item.")]
        [Category("Appearance")]
        public ForegroundImageStyle ImageStyle
        {
            get
            {
                return PImageStyle;
            }
            set
            {
                PImageStyle = value;
                PImageStyle.Parent = this;
                DoRefresh();
            }
        }
        public bool ShouldSerializeImageStyle()
        {
            return PImageStyle.IsDefault == false;
        }



        /// <summary>
        /// DefaultValue marks Blue as the value the designer neither writes nor treats as changed,
        /// so no ShouldSerialize method is paired with this property.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
        [DefaultValue(Office2003Schemes.Blue)]
        public Office2003Schemes Office2003Scheme
        {
            get
            {
                return POffice2003Scheme;
            }
            set
            {
                POffice2003Scheme = value;
                DoRefresh();
            }
        }


        [Category("Appearance")]
        [Description("Indicates the Office2007 Scheme to be used to draw the Control.")]
        [DefaultValue(Office2007Schemes.Blue)]
        public Office2007Schemes Office2007Scheme
        {
            get
            {
                return POffice2007Scheme;
            }
            set
            {
                POffice2007Scheme = value;
                DoRefresh();
            }
        }



        /// <summary>
        /// Has no DefaultValue attribute; ShouldSerializeSignSize decides serialization instead.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the size of Sign part of the Item.")]
        public Size SignSize
        {
            get
            {
                return PSignSize;
            }
            set
            {
                PSignSize = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Example: 16 by 16 returns false and is omitted; 16 by 20 returns true because the height
        /// differs.
        /// </summary>
        public bool ShouldSerializeSignSize()
        {
            return ((PSignSize.Width != 16) || (PSignSize.Height != 16));
        }



        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the StateStyles of the NLStepNavigator Item.")]
        public NLStepNavigatorItemStateStyles StateStyles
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
        public bool ShouldSerializeStateStyles()
        {
            return (PStateStyles.IsDefault == false);
        }


        /// <summary>
        /// Setting the cursor only refreshes through the parent chain; the value itself is stored
        /// for other code to read.
        /// </summary>
        [Description("The cursor that appears when mouse passes over the Item.")]
        [Category("Appearance")]
        public Cursor Cursor
        {
            get
            {
                return PCursor;
            }
            set
            {
                PCursor = value;
                DoRefresh();
            }
        }
        /// <summary>
        /// Serializes any cursor other than the hand cursor, matching the Cursors.Hand initializer.
        /// </summary>
        public bool ShouldSerializeCursor()
        {
            return (PCursor.Equals(Cursors.Hand) == false);
        }

        #endregion
    }
}
