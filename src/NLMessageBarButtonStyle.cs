using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    #region MessageBar

    /// <summary>
    /// Defines the Style for the Buttons.
    /// </summary>
    [TypeConverter(typeof(NLMessageBarButtonStyleConverter))]
    public class NLMessageBarButtonStyle : Draterio.Windows.Forms.v1.Common.IRefreshable, Draterio.Windows.Forms.v1.Common.IDefault
    {
        #region Data Members And Constructor

        internal Draterio.Windows.Forms.v1.Common.IRefreshable Parent;

        protected Size PButtonSize = Size.Empty;
        protected int PButtonGap = 1;

        protected NLMessageBarButtonCollection PButtons = new NLMessageBarButtonCollection();

        protected LeftRightAlignment PButtonAlignment = LeftRightAlignment.Right;

        /// <summary>
        /// Initialize and instance of NLMessageBarButtonStyle class.
        /// </summary>
        public NLMessageBarButtonStyle()
        {
            this.PButtons.Parent = this;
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
                return (this.PButtonSize == Size.Empty &&
                    this.PButtonGap == 1 &&
                    this.PButtons.Count == 0 &&
                    this.PButtonAlignment == LeftRightAlignment.Right);
            }
        }

        #endregion

        #region Public Properties
        
        /// <summary>
        /// Indicates the desired size of the ELNLMessageBarButton.
        /// </summary>
        [Description("Indicates the desired size of the ELNLMessageBarButton.")]
        public Size ButtonSize
        {
            get
            {
                return this.PButtonSize;
            }
            set
            {
                this.PButtonSize = value;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the ButtonSize.
        /// </summary>
        public bool ShouldSerializeButtonSize()
        {
            return !this.PButtonSize.Equals(Size.Empty);
        }

        /// <summary>
        /// Resets the ButtonSize.
        /// </summary>
        public void ResetButtonSize()
        {
            this.ButtonSize = Size.Empty;
        }

        /// <summary>
        /// Indicates the Gap between ELNLMessageBarButtons.
        /// </summary>
        [Description("Indicates the Gap between ELNLMessageBarButtons.")]
        [DefaultValue(1)]
        public int ButtonGap
        {
            get
            {
                return this.PButtonGap;
            }
            set
            {
                this.PButtonGap = value;
                this.DoRefresh();
            }
        }
        
        
        /// <summary>
        /// Indicates a Collection of ELNLMessageBarButtons.
        /// </summary>
        [Description("Indicates a Collection of ELNLMessageBarButtons.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NLMessageBarButtonCollection Buttons
        {
            get
            {
                return this.PButtons;
            }
            set
            {
                this.PButtons = value;
                this.PButtons.Parent = this;
                this.DoRefresh();
            }
        }

        /// <summary>
        /// Serializes the Buttons.
        /// </summary>
        public bool ShouldSerializeButtons()
        {
            return !(this.PButtons.Count == 0);
        }

        /// <summary>
        /// Resets the Buttons.
        /// </summary>
        public void ResetButtons()
        {
            this.Buttons.Clear();
        }

        /// <summary>
        /// Indicates the alignment of the Buttons.
        /// </summary>
        [Description("Indicates the alignment of the Buttons.")]
        [DefaultValue(LeftRightAlignment.Right)]
        [Category("Appearance")]
        public LeftRightAlignment ButtonAlignment
        {
            get
            {
                return this.PButtonAlignment;
            }
            set
            {
                this.PButtonAlignment = value;
                this.DoRefresh();
            }
        }

        #endregion
    }

    #endregion
}
