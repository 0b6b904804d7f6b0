/*
 * Warns when a sub-item's image is larger than its button item's SubItemIconSize allows: 16x16 for
 * Small and 32x32 for Large. The three CheckUsage overloads take a group, a button item or a
 * single sub-item and route it into the size test. The first two go through
 * CheckSubItemsIconSizeForButtonItem. A failing test calls ShowWarning, which wraps the text and
 * sub-item in an ErrorHandler and passes it to a new ErrorProvider; that shows and then disposes
 * an ErrorForm filled from the handler's Caption and ErrorText.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    class NavigationListErrorHandler
    {
        /// <summary>
        /// Checks every button item of a group whose ContainerType is ItemList. Each button item
        /// with an oversized sub-item image raises its own dialog, so one group can produce several
        /// dialogs in a row. Groups with a null Items collection or another container type are
        /// skipped, and items that are not button items are ignored.
        /// </summary>
        public static void CheckUsage(NLNavigationList navigationList, NLNavigationListGroup addedGroup)
        {
            if (addedGroup.Items != null)
            {
                //Check it's embedded container, because otherwise formal name is null
                if (addedGroup.ContainerType == NavigationListContainerTypes.ItemList)
                {
                    foreach (NLNavigationListBaseItem item in addedGroup.Items)
                    {
                        if (item.IsButtonItem)
                        {
                            NLNavigationListButtonItem buttonItem = (NLNavigationListButtonItem)item;
                            CheckSubItemsIconSizeForButtonItem(buttonItem);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Checks all sub-items the button item already holds; the group parameter is not read.
        /// </summary>
        public static void CheckUsage(NLNavigationListGroup group, NLNavigationListButtonItem addedButtonItem)
        {
            CheckSubItemsIconSizeForButtonItem(addedButtonItem);
        }
        /// <summary>
        /// Tests one sub-item against its button item's size. With Small, a 20x12 image warns
        /// because its width exceeds 16, while 16x16 passes; Large allows up to 32 in each
        /// dimension. Any other SubItemIconSize value falls through the switch with no check.
        /// </summary>
        public static void CheckUsage(NLNavigationListButtonItem buttonItem, NLNavigationListSubItem addedSubItem)
        {
            switch (buttonItem.SubItemIconSize)
            {
                case NavigationListSubItemIconSizes.Small:
                    if (addedSubItem.Image.Width > 16 ||
                        addedSubItem.Image.Height > 16)
                        ShowWarning(addedSubItem,"Added SubItem image will have to be resized, because it's size doesn't fit to ButtonItem"
                            + " SubItemIconSize property SmallIcon (16x16). Set 'AdvancedMode' property of NavigationList to False, or change" +
                            " SubItemIconSize property to fix this issue.");
                    break;
                case NavigationListSubItemIconSizes.Large:
                    if (addedSubItem.Image.Width > 32 ||
                        addedSubItem.Image.Height > 32)
                        ShowWarning(addedSubItem, "Added SubItem image will have to be resized, because it's size doesn't fit to ButtonItem"
                            + " SubItemIconSize property BigIcon (32x32). Set 'AdvancedMode' property of NavigationList to False, or change" +
                            " SubItemIconSize property to fix this issue.");
                    break;
            }
        }
        #region Private members
        /// <summary>
        /// The Small and Large blocks test the same property, so at most one of them runs, giving
        /// at most one dialog per call. With no sub-items both loops do nothing.
        /// </summary>
        private static void CheckSubItemsIconSizeForButtonItem(NLNavigationListButtonItem buttonItem)
        {
            //Because we does not report all Errors in the collection, we only show first problem with SubItem
            if (buttonItem.SubItemIconSize == NavigationListSubItemIconSizes.Small)
            {
                for (int i = 0; i < buttonItem.SubItems.Count; i++)
                {
                    NLNavigationListSubItem subItem = buttonItem.SubItems[i];            
                    if (subItem.Image.Width > 16 || 
                        subItem.Image.Height > 16)
                    {
                        ShowWarning(subItem, "One of SubItems image will have to be resized, because it's size doesn't fit to ButtonItem"
                            + " SubItemIconSize property SmallIcon (16x16). Set 'AdvancedMode' property of NavigationList to False, or change"+
                            " SubItemIconSize property to fix this issue.");
                        break;
                    }              
                }
            }
            if (buttonItem.SubItemIconSize == NavigationListSubItemIconSizes.Large)
            {
                for (int i = 0; i < buttonItem.SubItems.Count; i++)
                {
                    NLNavigationListSubItem subItem = buttonItem.SubItems[i];

                    if (subItem.Image.Width > 32 ||
                        subItem.Image.Height > 32)
                    {
                        ShowWarning(subItem, "One of SubItems image will have to be resized, because it's size doesn't fit to ButtonItem "
                            + "SubItemIconSize property BigIcon (32x32). Set 'AdvancedMode' property of NavigationList to False, or change" +
                            " SubItemIconSize property to fix this issue.");
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// The dialog is modal, so this returns only after the user closes it;
        /// ErrorProvider.ShowError disposes the form.
        /// </summary>
        private static void ShowWarning(NLNavigationListSubItem subItem, string errorText)
        {
            ErrorHandler errorHandler = new ErrorHandler(subItem, errorText);
            new ErrorProvider(errorHandler).ShowError();
        }
        #endregion
        #region Private classes
        /// <summary>
        /// Gives the dialog, through IErrorHandler, a fixed caption, a warning icon and the text
        /// and sub-item passed at construction. The members are implemented explicitly, so they can
        /// be reached only through the interface.
        /// </summary>
        sealed class ErrorHandler : IErrorHandler
        {
            #region Private members
            private NLNavigationListSubItem fFaultSubItem;
            private string fErrorText;
            #endregion

            public ErrorHandler(NLNavigationListSubItem faultSubItem, string errorText)
            {
                this.fFaultSubItem = faultSubItem;
                this.fErrorText = errorText;
            }

            #region IErrorHandler
            string IErrorHandler.Caption
            {
                get { return "NavigationList Error!"; }
            }

            string IErrorHandler.ErrorText
            {
                get { return fErrorText; }
            }

            string IErrorHandler.FaultPropertyName
            {
                get { return "Parent.Image"; }
            }
            NLNavigationListSubItem IErrorHandler.FaultSubItem
            {
                get { return fFaultSubItem; }
            }
            MessageBoxIcon IErrorHandler.Icon
            {
                get { return MessageBoxIcon.Warning; }
            }
            #endregion

        }
        /// <summary>
        /// Builds its ErrorForm when constructed. ShowError disposes that form once the dialog
        /// closes, so each instance supports a single ShowError call.
        /// </summary>
        sealed class ErrorProvider
        {
            private IErrorHandler fErrorHandler;
            private ErrorForm fErrorForm;

            public ErrorProvider(IErrorHandler errorHandler)
            {
                this.fErrorHandler = errorHandler;
                fErrorForm = new ErrorForm(fErrorHandler);
            }
            public void ShowError()
            {
                using (fErrorForm)
                    fErrorForm.ShowDialog();
            }
        }
        interface IErrorHandler
        {
            string Caption { get; }
            MessageBoxIcon Icon { get; }
            string ErrorText { get; }
            NLNavigationListSubItem FaultSubItem { get; }
            string FaultPropertyName { get; }
        }
        /// <summary>
        /// Fixed-size modal dialog showing the error text in a white label, with an Ok button that
        /// closes it by setting DialogResult.
        /// </summary>
        sealed class ErrorForm : Form
        {
            private Label fErrorText;
            private Button fCloseButton;
            private IErrorHandler fErrorHandler;

            public ErrorForm(IErrorHandler errorHandler)
            {
                fErrorHandler = errorHandler;
                //Form properies
                this.ControlBox = false;
                this.HelpButton = false;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                // The window icon is read by name from a manifest resource embedded in the
                // assembly that defines NLNavigationList.
                this.Icon = new Icon(typeof(NLNavigationList).Assembly.GetManifestResourceStream("Draterio.Windows.Forms.NavigationLib.RESOURCES.1.2005.KWFNAVIGATIONLIST.ICO"));
                // Equal minimum and maximum sizes pin the form at 300x200, which the label and
                // button positions below are computed from.
                this.MinimumSize = new Size(300, 200);
                this.MaximumSize = new Size(300, 200);
                this.Text = fErrorHandler.Caption;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;

                //Controls
                //fErrorText
                fErrorText = new Label();
                fErrorText.Parent = this;
                fErrorText.Location = new Point(20, 20);
                // The label spans the form width less 20 pixels on each side, 260 for the 300-wide
                // form. Equal minimum and maximum sizes fix it at 260x130.
                fErrorText.MaximumSize = new Size(this.Width - 40, 130);
                fErrorText.MinimumSize = fErrorText.MaximumSize;
                fErrorText.BackColor = Color.White;
                fErrorText.Text = errorHandler.ErrorText;

                //fCloseButton
                fCloseButton = new Button();
                fCloseButton.Parent = this;
                fCloseButton.Anchor = AnchorStyles.Bottom;
                // Centers the button horizontally under the label. With the label at x 20 and 260
                // wide and a default 75-wide button, x = 20 + (260 - 75) / 2 = 112 after integer
                // division.
                fCloseButton.Location = new Point(fErrorText.Left + (fErrorText.Width - fCloseButton.Width)/2,
                    fErrorText.Bottom + (200 - fErrorText.Bottom - 30 - fCloseButton.Height) / 2);
                fCloseButton.Text = "Ok";
                fCloseButton.Click += new EventHandler(CloseButton_Click);

            }

            void CloseButton_Click(object sender, EventArgs e)
            {
                // Setting DialogResult on a form shown with ShowDialog closes it and makes
                // ShowDialog return OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
