/*
 * Two design-time designers for the wizard control: one for its pages and one for the wizard
 * itself. The wizard designer builds a new wizard with an introduction page, a blank page, a
 * finish page and three buttons. Its quick-access menu adds pages, switches between them and
 * applies preset styles through XmlSerializer. The page designer adds Remove Page and Move Page To
 * menu items for ordinary pages and refuses removal of the introduction and finish pages. The
 * exception is when the wizard's DesignerRemoving flag is set; the wizard designer sets that flag
 * when the wizard itself is being removed. Both designers route every menu click, top-level or
 * sub-menu, through one switch on the clicked item's Name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using Draterio.Windows.Forms.v1.NavigationLib.Properties;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    //*********************************************************************************************
    #region Class: NLWizardPageDesigner
    public class NLWizardPageDesigner : KBaseParentControlDesigner
    {
        /// <summary>
        /// Designer services fetched in Initialize and used by the menu handlers; the menu handlers
        /// assume they are not null.
        /// </summary>
        private IDesignerHost MyDesignerHost;
        private IComponentChangeService MyComponentChangeService;
        private ISelectionService MySelectionService;

        /// <summary>
        /// Order matters: the base initializer creates MyQAMButton, which CustomizeQuickAccessMenu
        /// and the two subscriptions below rely on.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            CustomizeQuickAccessMenu();

            MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
            MyQAMButton.MenuOpening += new EventHandler(MyQAMButton_MenuOpening);

            MyDesignerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            MyComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            // Subscribed so this designer sees every component about to be removed; the handler
            // filters for its own page.
            MyComponentChangeService.ComponentRemoving += MyComponentChangeService_ComponentRemoving;
            MySelectionService = (ISelectionService)GetService(typeof(ISelectionService));
        }

        /// <summary>
        /// Unhooks the ComponentRemoving handler so the change service no longer calls into a
        /// disposed designer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && MyComponentChangeService != null)
            {
                MyComponentChangeService.ComponentRemoving -= MyComponentChangeService_ComponentRemoving;
                MyComponentChangeService = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides StyleManager from the property grid for pages.
        /// </summary>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("StyleManager");
        }

        /// <summary>
        /// Runs when a page is dropped or created through the designer host. Introduction and
        /// finish pages get a sample Text. Any other page gets a sample DescriptionText instead,
        /// because that is the text an interior page shows.
        /// </summary>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            NLWizardBasePage tempPage = (NLWizardBasePage)Control;
            if (tempPage is NLWizardIntroductionPage)
            {
                tempPage.Text = "This is a sample Introduction Page Text";
            }
            else if (tempPage is NLWizardFinishPage)
            {
                tempPage.Text = "This is a sample Finish Page Text";
            }
            else
            {
                tempPage.DescriptionText = "A piece of description Text about this page";
            }
            
        }

        /// <summary>
        /// Raises for the introduction and finish pages unless the owning wizard is itself being
        /// removed. The exception is raised out of the removal request.
        /// </summary>
        private void MyComponentChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (e.Component == Component)
            {
                if (Control is NLWizardIntroductionPage || Control is NLWizardFinishPage)
                {
                    NLWizardBasePage tempPage = (NLWizardBasePage)Control;
                    // OwnerWizard.DesignerRemoving is set by NLWizardDesigner's own
                    // ComponentRemoving handler, so deleting the whole wizard lets these pages go
                    // too.
                    if (!tempPage.OwnerWizard.DesignerRemoving)
                    {
                        throw new ArgumentException("Introduction and Finish pages cannot be removed!");
                    }
                }
            }
        }

        /// <summary>
        /// Overriden to give the NLWizardPage a fixed look at design-time
        /// </summary>
        public override SelectionRules SelectionRules
        {
            // None means the page shows no grab handles and cannot be dragged or resized by the
            // user.
            get
            {
                return SelectionRules.None;
            }
        }

        /// <summary>
        /// Draws a dashed frame so the page's area is visible on the design surface.
        /// </summary>
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);

            NLWizardBasePage pg = (NLWizardBasePage)Control;

            Pen tempPen = new Pen(SystemColors.ControlDark);
            tempPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Inset by one pixel with the size reduced by two, so all four edges fall inside the
            // client area. For a 400x300 page the frame runs from (1,1) to (399,299), the last
            // column and row of pixels.
            pe.Graphics.DrawRectangle(tempPen, 1, 1, pg.ClientRectangle.Width - 2, pg.ClientRectangle.Height - 2);
            // The pen is created per paint, so it is disposed here.
            tempPen.Dispose();
        }

        /// <summary>
        /// Handles both top-level quick-access items and the Move Page To sub-items, which
        /// QAMSubMenuHandler forwards here.
        /// </summary>
        private void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                // Only ordinary pages get this item, so the removed page sits at index 1 or later.
                case "MnRemovePage":
                    {
                        NLWizardBasePage tempPage = (NLWizardBasePage)Control;
                        NLWizard tempWizard = tempPage.OwnerWizard;
                        // One transaction groups the change notifications and the destroy, so they
                        // undo as a single step.
                        DesignerTransaction XTran = MyDesignerHost.CreateTransaction("Remove Page");

                        if (tempWizard != null)
                        {
                            
                            // The wizard is reported as changing before Pages and Controls are
                            // edited, so the designer records the state to undo.
                            MyComponentChangeService.OnComponentChanging(tempWizard, null);
                            
                            //-----
                            int previousPageIndex = tempWizard.Pages.IndexOf(tempPage);

                            // Normal Remove
                            tempWizard.Pages.Remove(tempPage);
                            // The page is taken out of both the Pages collection and the wizard's
                            // Controls before DestroyComponent. Pages drives navigation and
                            // Controls hosts the page.
                            tempWizard.Controls.Remove(tempPage);

                            // Notify the Designer
                            MyComponentChangeService.OnComponentChanged(tempWizard, null, null, null);

                            // Destroy the Component
                            MyDesignerHost.DestroyComponent(tempPage);

                            //-----
                            // Select Previous Page
                            tempWizard.ActivePageIndex = previousPageIndex - 1;
                            // Activates the page before the removed one. Removing the page at
                            // index 2 activates index 1. The lowest possible result is index 0,
                            // the introduction page, because this item only exists for ordinary
                            // pages at index 1 or later.
                            MySelectionService.SetSelectedComponents(new Component[] { tempWizard.ActivePage });
                        }

                        XTran.Commit();

                        // Force a redraw
                        if (tempWizard != null)
                        {
                            // Repaints the wizard and its children so the newly active page is
                            // drawn.
                            tempWizard.Invalidate(true);
                        }
                        break;
                    }

                // Both directions share one block and differ only in the insert index after
                // removal.
                case "MnMoveToPrevious":
                case "MnMoveToNext":
                    {
                        NLWizardBasePage tempPage = (NLWizardBasePage)Control;
                        NLWizard tempWizard = tempPage.OwnerWizard;

                        if (tempWizard != null)
                        {
                            int pageIndex = tempWizard.Pages.IndexOf(tempPage);
                            // Index 0 is the introduction page; the check keeps moves to ordinary
                            // pages.
                            if (pageIndex > 0)
                            {
                                MyComponentChangeService.OnComponentChanging(tempWizard, null);
                                tempWizard.Pages.Remove(tempPage);
                                // The page is removed and reinserted one slot away. A page at
                                // index 2 goes to 1 for Previous or 3 for Next.
                                // MyQAMButton_MenuOpening disables the entries that would pass the
                                // introduction or finish page.
                                if (e.ClickedItem.Name == "MnMoveToPrevious")
                                    tempWizard.Pages.Insert(--pageIndex, tempPage);
                                else
                                    tempWizard.Pages.Insert(++pageIndex, tempPage);
                                MyComponentChangeService.OnComponentChanged(tempWizard, null, null, null);

                                // Activates the moved page so it stays the one shown and edited.
                                tempWizard.ActivatePage(tempPage);

                                // Force a Redraw
                                tempWizard.Invalidate(true);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Updates the Move Page To entries each time the menu opens, since the page's index can
        /// change between openings.
        /// </summary>
        private void MyQAMButton_MenuOpening(object sender, EventArgs e)
        {
            if (Control is NLWizardPage)
            {
                NLWizardBasePage pg = (NLWizardBasePage)Control;
                int pageIndex = pg.OwnerCollection.IndexOf(pg);
                // Index 1 is the first slot after the introduction page, so Previous is disabled
                // there.
                if (pageIndex == 1)
                {
                    ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnMoveTo"]).DropDownItems["MnMoveToPrevious"].Enabled = false;
                }
                else
                {
                    ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnMoveTo"]).DropDownItems["MnMoveToPrevious"].Enabled = true;
                }

                // Count - 2 is the last slot before the finish page, so Next is disabled there. In
                // a five-page wizard that is index 3.
                if (pageIndex > 0 && pageIndex == pg.OwnerCollection.Count - 2)
                {
                    ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnMoveTo"]).DropDownItems["MnMoveToNext"].Enabled = false;
                }
                else
                {
                    ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnMoveTo"]).DropDownItems["MnMoveToNext"].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Trims the inherited quick-access menu and, for ordinary pages, adds the page commands.
        /// </summary>
        private void CustomizeQuickAccessMenu()
        {
            // Each RemoveAt(1) shifts the following items up, so three calls drop the three
            // entries that directly follow the first item.
            MyQAMButton.MyQAMMenu.Items.RemoveAt(1);
            MyQAMButton.MyQAMMenu.Items.RemoveAt(1);
            MyQAMButton.MyQAMMenu.Items.RemoveAt(1);

            // Introduction and finish pages get no Remove or Move items, matching the removal
            // guard in MyComponentChangeService_ComponentRemoving.
            if (Control is NLWizardPage)
            {
                MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());

                // Now Create Each Sub-Menu
                ToolStripMenuItem MoveToMenu = new ToolStripMenuItem("Move Page To...", null, null, "MnMoveTo");
                MoveToMenu.DropDownItems.Add(new ToolStripMenuItem("Previous", Resources.LeftArrow, new EventHandler(QAMSubMenuHandler), "MnMoveToPrevious"));
                MoveToMenu.DropDownItems.Add(new ToolStripMenuItem("Next", Resources.RightArrow, new EventHandler(QAMSubMenuHandler), "MnMoveToNext"));

                MyQAMButton.MyQAMMenu.Items.Insert(1, MoveToMenu);
                MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());
                // Each Insert(1) pushes earlier inserts down. The final order after the first item
                // is Remove Page, separator, Move Page To, separator.
                MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripMenuItem("Remove Page", Resources.Remove16, null, "MnRemovePage"));
            }
        }

        /// <summary>
        /// Sub-menu items report their Click here. This wraps the clicked item in
        /// ToolStripItemClickedEventArgs so MyQAMButton_MenuClicked handles it by Name like a
        /// top-level item.
        /// </summary>
        private void QAMSubMenuHandler(object sender, EventArgs e)
        {
            MyQAMButton_MenuClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
        }
    }


    #endregion

    //*********************************************************************************************
    #region Class: NLWizardDesigner
    public class NLWizardDesigner : KBaseParentControlDesigner
    {
        private IDesignerHost MyDesignerHost;
        private IComponentChangeService MyComponentChangeService;

        /// <summary>
        /// The base initializer must run first because it creates MyQAMButton, which the menu code
        /// below uses.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            CustomizeQuickAccessMenu();

            MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
            MyQAMButton.MenuOpening += new EventHandler(MyQAMButton_MenuOpening);

            MyDesignerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            MyComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            MyComponentChangeService.ComponentRemoving += new ComponentEventHandler(MyComponentChangeService_ComponentRemoving);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && MyComponentChangeService != null)
            {
                MyComponentChangeService.ComponentRemoving -= new ComponentEventHandler(MyComponentChangeService_ComponentRemoving);
                MyComponentChangeService = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Marks the wizard as being removed so the page designers let its introduction and finish
        /// pages be removed with it.
        /// </summary>
        private void MyComponentChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (e.Component == Component)
            {
                NLWizard tempWizard = (NLWizard)Control;
                tempWizard.DesignerRemoving = true;
            }
        }

        /// <summary>
        /// Builds a ready-to-use wizard when one is dropped on a form. It adjusts fonts and text
        /// indents of the exterior and interior page styles, then creates the three standard pages
        /// and the Next, Back and Cancel buttons.
        /// </summary>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            NLWizard tempWizard = (NLWizard)Control;
            // A new Font keeps the current title font family at 14.25 points in bold.
            tempWizard.WizardStyle.ExteriorPageStyle.TitleTextStyle.Font = new Font(tempWizard.WizardStyle.ExteriorPageStyle.TitleTextStyle.Font.FontFamily, 14.25F, FontStyle.Bold);
            tempWizard.WizardStyle.ExteriorPageStyle.DescriptionTextStyle.TextAlign = ContentAlignment.BottomLeft;
            tempWizard.WizardStyle.ExteriorPageStyle.DescriptionTextStyle.TextIndent.Left = 15;

            tempWizard.WizardStyle.InteriorPageStyle.HeaderTitleTextStyle.Font = new Font(tempWizard.WizardStyle.InteriorPageStyle.HeaderTitleTextStyle.Font, FontStyle.Bold);
            tempWizard.WizardStyle.InteriorPageStyle.HeaderTitleTextStyle.TextIndent.Bottom = 10;
            tempWizard.WizardStyle.InteriorPageStyle.HeaderDescriptionTextStyle.TextIndent.Left = 15;
            tempWizard.WizardStyle.InteriorPageStyle.HeaderDescriptionTextStyle.TextIndent.Top = 25;
            tempWizard.SuspendLayout();

            /* Create Pages */
            NLWizardIntroductionPage introPage = (NLWizardIntroductionPage)MyDesignerHost.CreateComponent(typeof(NLWizardIntroductionPage));
            introPage.Text = "This is a sample Introduction Page Text";

            NLWizardFinishPage finishPage = (NLWizardFinishPage)MyDesignerHost.CreateComponent(typeof(NLWizardFinishPage));
            finishPage.Text = "This is a sample Finish Page Text";

            NLWizardPage blankPage = (NLWizardPage)MyDesignerHost.CreateComponent(typeof(NLWizardPage));
            // A new page's Text starts as its site-assigned name.
            blankPage.Text = blankPage.Name;
            blankPage.DescriptionText = "A piece of description Text about this page";

            // Add the Three New Pages
            tempWizard.Pages.AddRange(new NLWizardBasePage[] { introPage, blankPage, finishPage });

            /* Create Buttons */
            Button nextButton = (Button)MyDesignerHost.CreateComponent(typeof(Button));
            nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            nextButton.FlatStyle = FlatStyle.System;
            // Button captions come from the wizard's NextText, BackText and CancelText properties.
            nextButton.Text = tempWizard.NextText;

            Button backButton = (Button)MyDesignerHost.CreateComponent(typeof(Button));
            backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            backButton.FlatStyle = FlatStyle.System;
            backButton.Text = tempWizard.BackText;

            Button cancelButton = (Button)MyDesignerHost.CreateComponent(typeof(Button));
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.FlatStyle = FlatStyle.System;
            cancelButton.Text = tempWizard.CancelText;

            // Add Controls to the Wizard
            tempWizard.Controls.AddRange(new Control[] { introPage, blankPage, finishPage });
            // Pages and buttons are added to Controls so they are hosted visually; the three
            // properties below tell the wizard which button plays which role.
            tempWizard.Controls.AddRange(new Control[] { nextButton, backButton, cancelButton });
            tempWizard.NextFinishButton = nextButton;
            tempWizard.BackButton = backButton;
            tempWizard.CancelButton = cancelButton;

            tempWizard.ResumeLayout();

            // Shows the introduction page first. SetBoundsDefaultButtons then positions the
            // buttons, which are anchored bottom-right.
            tempWizard.ActivatePage(introPage);
            tempWizard.SetBoundsDefaultButtons();
            tempWizard.ResumeLayout();

        }

        /// <summary>
        /// Central switch for the wizard's quick-access menu. Add Page items insert a new page,
        /// style items apply a preset style, and any other item carrying a page in its Tag switches
        /// to that page.
        /// </summary>
        private void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "MnAddPageAfterCurrent":
                case "MnAddPageBeforeCurrent":
                    {
                        NLWizard tempWizard = (NLWizard)Control;
                        // The transaction makes the page creation, the insert and the change
                        // notifications undo as one step.
                        DesignerTransaction XTran = MyDesignerHost.CreateTransaction("Add Page");

                        // Create the Page
                        NLWizardPage blankPage = (NLWizardPage)MyDesignerHost.CreateComponent(typeof(NLWizardPage));
                        blankPage.Text = blankPage.Name;
                        blankPage.DescriptionText = "A piece of description Text about this page";

                        MyComponentChangeService.OnComponentChanging(tempWizard, null);

                        // Before inserts at the active index and After at index + 1. With the
                        // first interior page active at index 1, Before puts the new page at 1 and
                        // After puts it at 2.
                        int currentPageIndex = tempWizard.ActivePageIndex;
                        if (e.ClickedItem.Name == "MnAddPageAfterCurrent")
                        {
                            // Add Page After Current
                            tempWizard.Pages.Insert(currentPageIndex + 1, blankPage);
                        }
                        else
                        {
                            // Add Page Before Current
                            tempWizard.Pages.Insert(currentPageIndex, blankPage);
                        }
                        // The page is added to Controls as well as Pages, so it is hosted and can
                        // be shown.
                        tempWizard.Controls.Add(blankPage);
                        tempWizard.ActivatePage(blankPage);

                        MyComponentChangeService.OnComponentChanged(tempWizard, null, null, null);

                        XTran.Commit();

                        // Force a redraw
                        tempWizard.Invalidate(true);
                        break;
                    }
                // Office 2007 Style
                case "MnOffice2007ModernBlueStyle":
                    // Each preset is an XML style document stored as a string resource and applied
                    // by ApplyItemStyle.
                    ApplyItemStyle(Resources.NLWizard_Office2007ModernBlue);
                    break;

                case "MnOffice2007ClassicBlueStyle":
                    ApplyItemStyle(Resources.NLWizard_Office2007ClassicBlue);
                    break;

                case "MnOffice2007ModernSilverStyle":
                    ApplyItemStyle(Resources.NLWizard_Office2007ModernSilver);
                    break;

                case "MnOffice2007ClassicSilverStyle":
                    ApplyItemStyle(Resources.NLWizard_Office2007ClassicSilver);
                    break;

                case "MnOffice2007ModernBlackStyle":
                    ApplyItemStyle(Resources.NLWizard_Office2007ModernBlack);
                    break;

                case "MnOffice2007ClassicBlackStyle":
                    ApplyItemStyle(Resources.NLWizard_Office2007ClassicBlack);
                    break;


                // Other Styles
                case "MnOffice2003Style":
                    ApplyItemStyle(Resources.NLWizard_Office2003);
                    break;

                case "MnCoolBlueStyle":
                    ApplyItemStyle(Resources.NLWizard_CoolBlue);
                    break;

                case "MnSoftXPStyle":
                    ApplyItemStyle(Resources.NLWizard_SoftXP);
                    break;

                case "MnBurningRedStyle":
                    ApplyItemStyle(Resources.NLWizard_BurningRed);
                    break;

                case "MnIceBlueStyle":
                    ApplyItemStyle(Resources.NLWizard_IceBlue);
                    break;

                case "MnLiveGreenStyle":
                    ApplyItemStyle(Resources.NLWizard_LiveGreen);
                    break;

                default:
                    // Switch To Page items carry their page in Tag, set in
                    // MyQAMButton_MenuOpening.
                    if (e.ClickedItem.Tag is NLWizardBasePage)
                    {
                        NLWizard tempWizard = (NLWizard)Control;
                        tempWizard.ChangeToPage((NLWizardBasePage)e.ClickedItem.Tag);
                    }

                    break;
            }
        }

        /// <summary>
        /// Refreshes the menu on each opening: the Switch To list is rebuilt from the current
        /// pages, and the Add Page entries are enabled from the active page's position.
        /// </summary>
        private void MyQAMButton_MenuOpening(object sender, EventArgs e)
        {
            NLWizard tempWizard = (NLWizard)Control;

            ToolStripMenuItem SwitchMenu = (ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnSwitchTo"];

            // Cleared first so pages added, removed or renamed since the last opening are shown as
            // they are now.
            SwitchMenu.DropDownItems.Clear();
            foreach (NLWizardBasePage pg in tempWizard.Pages)
            {
                // The item's Name is "Mn" plus the page name, and its Tag holds the page. The
                // default branch of the click switch uses the Tag.
                ToolStripMenuItem tempItem = new ToolStripMenuItem(pg.Name, Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "Mn" + pg.Name);
                tempItem.Tag = pg;
                SwitchMenu.DropDownItems.Add(tempItem);
            }

            NLWizardBasePage currentPage = tempWizard.ActivePage;
            int currentPageIndex = tempWizard.Pages.IndexOf(currentPage);

            // Nothing may go before the introduction page at index 0, so Before Current is
            // disabled there.
            if (currentPageIndex == 0)
            {
                ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnAddPage"]).DropDownItems["MnAddPageBeforeCurrent"].Enabled = false;
            }
            else
            {
                ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnAddPage"]).DropDownItems["MnAddPageBeforeCurrent"].Enabled = true;
            }

            // Nothing may follow the finish page at the last index, so After Current is disabled
            // there.
            if (currentPageIndex == tempWizard.Pages.Count - 1)
            {
                ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnAddPage"]).DropDownItems["MnAddPageAfterCurrent"].Enabled = false;
            }
            else
            {
                ((ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items["MnAddPage"]).DropDownItems["MnAddPageAfterCurrent"].Enabled = true;
            }
        }

        /// <summary>
        /// Fills the inherited style menu with presets and adds the page commands.
        /// </summary>
        private void CustomizeQuickAccessMenu()
        {
            // The style menu is read at index 1 before the inserts below shift it down.
            ToolStripMenuItem styleMenu = (ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items[1];

            // Office 2007 Styles
            ToolStripMenuItem office2007StyleMenu = new ToolStripMenuItem("Office 2007", Resources.Style16, null, "MnOffice2007Style");

            office2007StyleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Modern Blue", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlueStyle"));
            office2007StyleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Classic Blue", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlueStyle"));
            office2007StyleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Modern Silver", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernSilverStyle"));
            office2007StyleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Classic Silver", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicSilverStyle"));
            office2007StyleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Modern Black", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlackStyle"));
            office2007StyleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Classic Black", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlackStyle"));

            styleMenu.DropDownItems.Add(office2007StyleMenu);
            styleMenu.DropDownItems.Add(new ToolStripSeparator());

            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Office 2003", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2003Style"));
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Cool Blue", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnCoolBlueStyle"));
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Soft XP", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnSoftXPStyle"));
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Burning Red", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnBurningRedStyle"));
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Ice Blue", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnIceBlueStyle"));
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Live Green", Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnLiveGreenStyle"));

            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());

            // Inserts at index 1 run in reverse, so the final order after the first item is Add
            // Page, separator, Switch To Page, separator, then the style menu.
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripMenuItem("Switch To Page...", null, null, "MnSwitchTo"));
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());

            ToolStripMenuItem addPageMenu = new ToolStripMenuItem("Add Page...", Resources.Add, null, "MnAddPage");
            addPageMenu.DropDownItems.Add(new ToolStripMenuItem("Before Current", null, new EventHandler(QAMSubMenuHandler), "MnAddPageBeforeCurrent"));
            addPageMenu.DropDownItems.Add(new ToolStripMenuItem("After Current", null, new EventHandler(QAMSubMenuHandler), "MnAddPageAfterCurrent"));
            MyQAMButton.MyQAMMenu.Items.Insert(1, addPageMenu);
        }

        /// <summary>
        /// Forwards sub-menu clicks into MyQAMButton_MenuClicked as if the item had been clicked at
        /// the top level, so one switch handles both.
        /// </summary>
        private void QAMSubMenuHandler(object sender, EventArgs e)
        {
            MyQAMButton_MenuClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
        }

        /// <summary>
        /// Applies a preset style document to the wizard inside one transaction, with change
        /// notifications, so it can be undone in one step.
        /// </summary>
        private void ApplyItemStyle(string styleXml)
        {
            IDesignerHost idh = (IDesignerHost)GetService(typeof(IDesignerHost));
            DesignerTransaction tran = idh.CreateTransaction("Apply Style");
            // The change is reported against the VisualStyle property descriptor before properties
            // are overwritten, so the designer records the state to undo.
            MemberDescriptor member = TypeDescriptor.GetProperties(Component)["VisualStyle"];
            RaiseComponentChanging(member);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(styleXml);

            // BeginInit and EndInit bracket the bulk property assignment when the wizard
            // implements ISupportInitialize.
            if (Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)Component).BeginInit();
            }

            // DeSerializeObjectFromXML picks the Class element for the wizard's type or a base
            // type. It skips elements or values it cannot apply, so a partial preset still applies
            // the rest.
            XmlSerializer.DeSerializeObjectFromXML(Component, xDoc);

            if (Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)Component).EndInit();
            }

            RaiseComponentChanged(member, null, null);
            tran.Commit();
        }
    }
    #endregion

}
