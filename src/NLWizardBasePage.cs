/*
 * Abstract base for wizard pages: a transparent, double-buffered, selectable control that carries
 * a page title and description text. It reaches its wizard through the owning page collection's
 * Parent, not through the control Parent. IsCurrentPage compares that wizard's ActivePage with
 * this page, so the text setters repaint the wizard only for the active page. Inherited appearance
 * properties are hidden from the property grid and from designer serialization, with BackColor
 * fixed to Transparent. FocusFirstTabIndex moves focus to the focusable direct child with the
 * lowest TabIndex and falls back to the page itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    [Designer(typeof(NLWizardPageDesigner))]
    [ToolboxItem(false)]
    [DefaultEvent("ShowFromNext")]
    public abstract class NLWizardBasePage : KControlBase
    {

        // Fields
        //
        protected NLWizardPageCollection POwnerCollection;
        protected string PText = string.Empty;
        protected string PDescriptionText = string.Empty;


        #region Constructor - Destructor






        public NLWizardBasePage()
            : base()
        {
            // ResizeRedraw repaints after any resize, and AllPaintingInWmPaint with DoubleBuffer
            // draws off-screen to avoid flicker.
            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.UserMouse |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            base.BackColor = Color.Transparent;

        }


        #endregion


        #region Methods


        /// <summary>
        /// Uses the control Parent here, so the wizard is refreshed only while the page is hosted
        /// directly inside an NLWizard, and that happens before the page's own base refresh runs.
        /// </summary>
        public override void DoRefresh()
        {
            if (this.Parent != null && this.Parent is NLWizard)
            {
                NLWizard MyWizard = ((NLWizard)(this.Parent));
                MyWizard.DoRefresh();
            }
            base.DoRefresh();

        }


        /// <summary>
        /// Scans only direct children, not nested ones. The strict less-than keeps the earliest
        /// child on ties: TabIndex values 2, 0, 0 select the first child with 0. With no focusable
        /// child, focus goes to the page.
        /// </summary>
        internal void FocusFirstTabIndex()
        {
            Control FirstTabIndexControl = null;

            foreach (Control MyControl in Controls)
            {
                if (MyControl.CanFocus)
                {
                    if ((FirstTabIndexControl == null) ||
                        (MyControl.TabIndex < FirstTabIndexControl.TabIndex))
                    {
                        FirstTabIndexControl = MyControl;
                    }
                }
            }

            if (FirstTabIndexControl != null)
            {
                FirstTabIndexControl.Focus();
            }
            else
            {
                Focus();
            }

        }

        
        #endregion


        #region Properties


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color BackColor
        {
            // Always reports Transparent, and the setter ignores the value given, so the page
            // background cannot be changed through this property.
            get { return Color.Transparent; }
            set { base.BackColor = Color.Transparent; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }


        /// <summary>
        /// False whenever the page is outside a collection or that collection has no wizard.
        /// </summary>
        internal bool IsCurrentPage
        {
            get
            {
                bool rValue = false;

                if (OwnerWizard != null)
                {
                    rValue = (OwnerWizard.ActivePage == this);
                }

                return rValue;
            }
        }


        [Category("Appearance")]
        [Description("The text associated with this page.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return PText;
            }
            set
            {
                PText = value;
                // IsCurrentPage is only true when a wizard is present, so OwnerWizard cannot be
                // null at this call.
                if (IsCurrentPage)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }



        [Category("Appearance")]
        [Description("A piece of descriptive text about the page.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DescriptionText
        {
            get
            {
                return PDescriptionText;
            }
            set
            {
                PDescriptionText = value;
                if (IsCurrentPage)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }


        internal NLWizardPageCollection OwnerCollection
        {
            get
            {
                return POwnerCollection;
            }
            set
            {
                POwnerCollection = value;
            }
        }


        /// <summary>
        /// Computed from the owning collection on every read, so it follows any change of the
        /// collection reference or of that collection's Parent.
        /// </summary>
        internal NLWizard OwnerWizard
        {
            get
            {
                NLWizard rValue = null;

                if (POwnerCollection != null)
                {
                    rValue = POwnerCollection.Parent;
                }

                return rValue;
            }
        }


        #endregion

    }
}
