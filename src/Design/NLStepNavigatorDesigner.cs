/*
 * Provides design-time support for the step navigator control. On initialization it extends the
 * inherited quick-access menu. When a new control is created it sets borderless, centred,
 * image-above-text item defaults. Menu clicks from top-level items arrive through MenuItemClicked,
 * and clicks from nested style items arrive through their own Click handler. Both are funnelled
 * into one switch keyed by item name. That switch either opens the Items editor or passes an XML
 * style resource to ApplyItemStyle. ApplyItemStyle deserializes the style onto the component
 * inside a designer transaction, bracketed by component change notifications.
 */
#region " IMPORTS "

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Resources;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;

#endregion

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    #region " DESIGNER: STEP NAVIGATOR "
    #region " DESIGNER: STEP NAVIGATOR "
    /// <summary>
    /// Menu customization happens once per designer instance, in Initialize; the style names added
    /// there must match the case labels in MyQAMButton_MenuClicked exactly.
    /// </summary>
    public class NLStepNavigatorDesigner : KBaseControlDesigner
    #endregion " DESIGNER: STEP NAVIGATOR "
    {




        #region " METHODS "
        #region " METHODS "







        #region " OVERRIDE METHODS "


        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // The menu is customized before the click handler is attached, and both work on the
            // inherited MyQAMButton.
            CustomizeQuickAccessMenu();
            // Only this handler receives top-level clicks such as Edit Items; the nested style
            // items get QAMSubMenuHandler as their Click handler in CustomizeQuickAccessMenu,
            // which routes them back here.
            MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
        }

        /// <summary>
        /// Runs when a control is newly created on the design surface, not when an existing one is
        /// loaded, so these defaults never overwrite saved settings.
        /// </summary>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            NLStepNavigator lMyControl = (NLStepNavigator)this.Control;


            // Turns off the border shape on all four sides.
            lMyControl.BorderStyle.BorderShape = new BorderShape(BorderShapes.None, BorderShapes.None, BorderShapes.None, BorderShapes.None);


            lMyControl.ItemStyle.ImageStyle.ImageAlign = ContentAlignment.MiddleCenter;

            lMyControl.ItemStyle.TextStyle.TextAlign = ContentAlignment.MiddleCenter;
            // Together with the centred image and text alignment, this stacks each item's image
            // above its text in the middle of the item.
            lMyControl.ItemStyle.TextStyle.TextImageRelation = TextImageRelation.ImageAboveText;
        }

        #endregion " OVERRIDE METHODS "





        #region " QUICK ACCESS MENU "



        /// <summary>
        /// Names with no case, such as the "Office 2007" parent item, reach default and do nothing.
        /// </summary>
        private void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "MnEditItems":
                    NLStepNavigator lMyControl = (NLStepNavigator)this.Control;
                    // Opens the editor for the control's Items property from the menu, instead of
                    // from the property grid.
                    EditorServiceContext.EditValue(this, lMyControl, "Items");

                    break;



                case "MnCoolBlueStyle":
                    // Each style case passes the XML text of one string resource to
                    // ApplyItemStyle.
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_CoolBlue);
                    break;

                case "MnSoftXPStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_SoftXP);
                    break;

                case "MnBurningRedStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_BurningRed);
                    break;

                case "MnIceBlueStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_IceBlue);
                    break;

                case "MnLiveGreenStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_LiveGreen);
                    break;

                case "MnOffice2003Style":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2003);
                    break;

                case "MnOffice2007ModernBlueStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2007ModernBlue);
                    break;

                case "MnOffice2007ClassicBlueStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2007ClassicBlue);
                    break;

                case "MnOffice2007ModernSilverStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2007ModernSilver);
                    break;

                case "MnOffice2007ClassicSilverStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2007ClassicSilver);
                    break;

                case "MnOffice2007ModernBlackStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2007ModernBlack);
                    break;

                case "MnOffice2007ClassicBlackStyle":
                    ApplyItemStyle(Properties.Resources.NLStepNavigator_Office2007ClassicBlack);
                    break;

                default:
                    break;
            }
        }


        private void CustomizeQuickAccessMenu()
        {
            // The item at index 1 of the inherited menu is cast to ToolStripMenuItem and used as
            // the predefined-styles menu. This lookup must come before the inserts below:
            // afterwards, index 1 holds Edit Items and the original item sits at index 3.
            ToolStripMenuItem lMyMnPredefinedStyles = (ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items[1];

            // This parent item has no click handler and no case in the switch; it only groups the
            // six Office 2007 variants.
            ToolStripMenuItem lMyMnOffice2007Style = new ToolStripMenuItem("Office 2007", Properties.Resources.Style16, null, "MnOffice2007Style");
            lMyMnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Modern Blue", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler),"MnOffice2007ModernBlueStyle"));
            lMyMnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Classic Blue", Properties.Resources.SingleStyle16,  new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlueStyle"));
            lMyMnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Modern Silver", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernSilverStyle"));
            lMyMnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Classic Silver", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicSilverStyle"));
            lMyMnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Modern Black", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlackStyle"));
            lMyMnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Classic Black", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlackStyle"));
            lMyMnPredefinedStyles.DropDownItems.Add(lMyMnOffice2007Style);

            // Separates the nested Office 2007 group from the flat list of styles that follows.
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripSeparator());
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripMenuItem("Office 2003", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2003Style"));
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripMenuItem("Cool Blue", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnCoolBlueStyle"));
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripMenuItem("Soft XP", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnSoftXPStyle"));
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripMenuItem("Burning Red", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnBurningRedStyle"));
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripMenuItem("Ice Blue", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnIceBlueStyle"));
            lMyMnPredefinedStyles.DropDownItems.Add(new ToolStripMenuItem("Live Green", Properties.Resources.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnLiveGreenStyle"));



            // Both inserts use index 1, so the later one pushes the earlier one down. The final
            // order is the original first item, Edit Items, this separator, then the styles menu.
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());

            // Manipulate main menus...
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripMenuItem("Edit Items", Properties.Resources.Edit16, null, "MnEditItems"));
        }

        /// <summary>
        /// Adapts a plain Click event to the ItemClicked signature so nested items share the
        /// switch; sender is the clicked ToolStripMenuItem.
        /// </summary>
        private void QAMSubMenuHandler(object sender, EventArgs e)
        {
            MyQAMButton_MenuClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
        }


        #endregion " QUICK ACCESS MENU "



        #region " SUPPORT METHODS "


        /// <summary>
        /// styleXml must be well-formed XML; LoadXml throws otherwise, before any deserialization
        /// runs.
        /// </summary>
        private void ApplyItemStyle(string styleXml)
        {
            IDesignerHost lMyDesignerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            // Groups everything done by one style change under the name "Apply Style".
            DesignerTransaction lMyTransaction = lMyDesignerHost.CreateTransaction("Apply Style");


            // The Changing and Changed notifications are raised against the VisualStyle property,
            // looked up by name, around the whole deserialization.
            MemberDescriptor lMyMemberDescriptor = TypeDescriptor.GetProperties(this.Component)["VisualStyle"];
            this.RaiseComponentChanging(lMyMemberDescriptor);

            XmlDocument lMyStyleDocument = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched while
            // loading.
            lMyStyleDocument.XmlResolver = null;
            lMyStyleDocument.LoadXml(styleXml);


            // The interface is looked up by name with case ignored. When it is found, BeginInit
            // and EndInit bracket the deserialization.
            if (this.Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)this.Component).BeginInit();
            }

            // Writes the values from the XML onto the existing component instead of creating a new
            // one.
            Draterio.Windows.Forms.v1.Common.XmlSerializer.DeSerializeObjectFromXML(this.Component, lMyStyleDocument);

            if (this.Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)this.Component).EndInit();
            }


            // No old or new value is given; the change is reported for the property as a whole.
            this.RaiseComponentChanged(lMyMemberDescriptor, null, null);
            lMyTransaction.Commit();
        }


        #endregion " SUPPORT METHODS "












        #endregion " METHODS "
        #endregion " METHODS "

    }

    #endregion " DESIGNER: STEP NAVIGATOR "
}
