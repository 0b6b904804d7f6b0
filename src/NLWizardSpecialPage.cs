/*
 * Abstract base for the wizard's special pages, such as the finish page, with page background,
 * banner background and banner foreground images. Construction and each setter give the
 * ImageSource this page as its Parent, and setters invalidate the owning wizard when there is one.
 * Each image is serialized only if it HasImage. The internal banner and page style fields and the
 * change Guids hold per-page state for other code, and the Guids start with fresh values for each
 * instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    public abstract class NLWizardSpecialPage : NLWizardBasePage
    {

        // Fields
        //
        internal BackgroundImageStyle MyPageBackgroundImageStyle;
        internal BackgroundImageStyle MyBannerBackgroundImageStyle;
        internal ForegroundImageStyle MyBannerForegroundImageStyle;
        protected ImageSource PPageBackgroundImage = new ImageSource();
        protected ImageSource PBannerBackgroundImage = new ImageSource();
        protected ImageSource PBannerForegroundImage = new ImageSource();

        // Tracked change Guids
        internal Guid MyPageBackgroundImageChangeId = Guid.NewGuid();
        internal Guid MyPageBackgroundImageStyleChangeId = Guid.NewGuid();
        internal Guid MyBannerBackgroundImageChangeId = Guid.NewGuid();
        internal Guid MyBannerBackgroundImageStyleChangeId = Guid.NewGuid();
        internal Guid MyBannerForegroundImageChangeId = Guid.NewGuid();
        internal Guid MyBannerForegroundImageStyleChangeId = Guid.NewGuid();


        #region Constructor - Destructor






        /// <summary>
        /// Field initializers cannot refer to this, so the three images are attached to the page
        /// here; the base constructor has already set the control styles by then.
        /// </summary>
        public NLWizardSpecialPage()
            : base()
        {
            PPageBackgroundImage.Parent = this;
            PBannerBackgroundImage.Parent = this;
            PBannerForegroundImage.Parent = this;
        }


        #endregion


        #region Properties



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the BackgroundImage of the Page.")]
        public ImageSource PageBackgroundImage
        {
            get
            {
                return PPageBackgroundImage;
            }
            set
            {
                PPageBackgroundImage = value;
                PPageBackgroundImage.Parent = this;

                // Without an owning wizard the replacement is only stored and nothing is
                // invalidated.
                if (OwnerWizard != null)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }
        /// <summary>
        /// Returns false for an ImageSource with no image, so the designer omits the property
        /// entirely.
        /// </summary>
        public bool ShouldSerializePageBackgroundImage()
        {
            return PPageBackgroundImage.HasImage;
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the BackgroundImage of the Banner.")]
        public ImageSource BannerBackgroundImage
        {
            get
            {
                return PBannerBackgroundImage;
            }
            set
            {
                // The field is replaced and re-parented before the wizard is invalidated, so any
                // repaint finds the new image already linked to this page.
                PBannerBackgroundImage = value;
                PBannerBackgroundImage.Parent = this;

                if (OwnerWizard != null)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }
        public bool ShouldSerializeBannerBackgroundImage()
        {
            return PBannerBackgroundImage.HasImage;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the ForegroundImage of the Banner.")]
        public ImageSource BannerForegroundImage
        {
            get
            {
                return PBannerForegroundImage;
            }
            set
            {
                PBannerForegroundImage = value;
                PBannerForegroundImage.Parent = this;

                if (OwnerWizard != null)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }
        public bool ShouldSerializeBannerForegroundImage()
        {
            return PBannerForegroundImage.HasImage;
        }


        #endregion

    }
}
