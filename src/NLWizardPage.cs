/*
 * A standard wizard page with three images: page background, header background and header
 * foreground. Each ImageSource gets this page as its Parent at construction and again when a
 * setter replaces it, and each setter invalidates the owning wizard so the change is repainted.
 * The designer writes an image only when it HasImage. The internal image style fields and change
 * Guids are per-page state kept for other code, and each Guid gets a fresh value when the page is
 * created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    public class NLWizardPage : NLWizardBasePage
    {

        // Fields
        //
        internal BackgroundImageStyle MyPageBackgroundImageStyle;
        internal BackgroundImageStyle MyHeaderBackgroundImageStyle;
        internal ForegroundImageStyle MyHeaderForegroundImageStyle;
        protected ImageSource PPageBackgroundImage = new ImageSource();
        protected ImageSource PHeaderBackgroundImage = new ImageSource();
        protected ImageSource PHeaderForegroundImage = new ImageSource();

        // Tracked change Guids
        internal Guid MyPageBackgroundImageChangeId = Guid.NewGuid();
        internal Guid MyPageBackgroundImageStyleChangeId = Guid.NewGuid();
        internal Guid MyHeaderBackgroundImageChangeId = Guid.NewGuid();
        internal Guid MyHeaderBackgroundImageStyleChangeId = Guid.NewGuid();
        internal Guid MyHeaderForegroundImageChangeId = Guid.NewGuid();
        internal Guid MyHeaderForegroundImageStyleChangeId = Guid.NewGuid();


        #region Constructor - Destructor






        public NLWizardPage()
            : base()
        {
            // Parent links are set here because field initializers cannot refer to this.
            PPageBackgroundImage.Parent = this;
            PHeaderBackgroundImage.Parent = this;
            PHeaderForegroundImage.Parent = this;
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

                // A page not yet in a collection has no wizard, so the new image is stored without
                // any repaint.
                if (OwnerWizard != null)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }
        /// <summary>
        /// An ImageSource without an image writes nothing, which keeps generated designer code free
        /// of empty images.
        /// </summary>
        public bool ShouldSerializePageBackgroundImage()
        {
            return PPageBackgroundImage.HasImage;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the HeaderImage of the Page.")]
        public ImageSource HeaderBackgroundImage
        {
            get
            {
                return PHeaderBackgroundImage;
            }
            set
            {
                PHeaderBackgroundImage = value;
                PHeaderBackgroundImage.Parent = this;

                if (OwnerWizard != null)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }
        public bool ShouldSerializeHeaderBackgroundImage()
        {
            return PHeaderBackgroundImage.HasImage;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("Indicates the HeaderImage of the Page.")]
        public ImageSource HeaderForegroundImage
        {
            get
            {
                return PHeaderForegroundImage;
            }
            set
            {
                // A null value is stored and then throws NullReferenceException on the Parent
                // assignment.
                PHeaderForegroundImage = value;
                PHeaderForegroundImage.Parent = this;

                if (OwnerWizard != null)
                {
                    OwnerWizard.Invalidate();
                }
            }
        }
        public bool ShouldSerializeHeaderForegroundImage()
        {
            return PHeaderForegroundImage.HasImage;
        }


        #endregion

    }
}
