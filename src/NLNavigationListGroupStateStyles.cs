using System;
using System.ComponentModel;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    #region Group

    /// <summary>
    /// Holds all States of the NavigationListGroup.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NLNavigationListGroupStateStylesConverter))]
    public class NLNavigationListGroupStateStyles : IRefreshable, IDefault
    {
        #region Data Members And Constructor

        internal IRefreshable Parent;

        private NLNavigationListGroupStateStyle PHoverStyle = new NLNavigationListGroupStateStyle();

        private NLNavigationListGroupStateStyle PPressedStyle = new NLNavigationListGroupStateStyle();

        private NLNavigationListGroupStateStyle PSelectedStyle = new NLNavigationListGroupStateStyle();

        /// <summary>
        /// Initialize and instance of NLNavigationListGroupStateStyles class.
        /// </summary>
        public NLNavigationListGroupStateStyles()
        {
            this.PHoverStyle.Parent = this;
            this.PPressedStyle.Parent = this;
            this.PSelectedStyle.Parent = this;
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Raises the Refresh Event.
        /// </summary>
        public void DoRefresh()
        {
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
                this.Parent.DoRefresh(RefreshRectangle);
            }
        }

        #endregion

        #region IDefault

        /// <summary>
        /// Returns whether all properties are Default.
        /// </summary>
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                return (this.PHoverStyle.IsDefault && this.PPressedStyle.IsDefault && this.PSelectedStyle.IsDefault);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates the Style that will be applied when Hover.
        /// </summary>
        [Description("Indicates the Style that will be applied when Hover.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NLNavigationListGroupStateStyle HoverStyle
        {
            get
            {
                return this.PHoverStyle;
            }
            set
            {
                this.PHoverStyle = value;
                this.PHoverStyle.Parent = this;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the HoverStyle.
        /// </summary>
        public bool ShouldSerializeHoverStyle()
        {
            return !this.PHoverStyle.IsDefault;
        }

        /// <summary>
        /// Indicates the Style that will be applied when Pressed.
        /// </summary>
        [Description("Indicates the Style that will be applied when Pressed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NLNavigationListGroupStateStyle PressedStyle
        {
            get
            {
                return this.PPressedStyle;
            }
            set
            {
                this.PPressedStyle = value;
                this.PPressedStyle.Parent = this;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the PressedStyle.
        /// </summary>
        public bool ShouldSerializePressedStyle()
        {
            return !this.PPressedStyle.IsDefault;
        }


        /// <summary>
        /// Indicates the Style that will be applied when Selected.
        /// </summary>
        [Description("Indicates the Style that will be applied when Disabled.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NLNavigationListGroupStateStyle SelectedStyle
        {
            get
            {
                return this.PSelectedStyle;
            }
            set
            {
                this.PSelectedStyle = value;
                this.PSelectedStyle.Parent = this;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the SelectedStyle.
        /// </summary>
        public bool ShouldSerializeSelectedStyle()
        {
            return !this.PSelectedStyle.IsDefault;
        }

        #endregion
    }

    #endregion
}
