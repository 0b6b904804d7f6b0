/*
 * Adds message bar editing to the Visual Studio designer. Initialize extends the base quick access
 * menu with an Edit Buttons item and a set of style entries, and sends every click to one handler
 * that chooses the action by the item's Name. A style entry loads an XML resource and deserializes
 * it onto the bar inside a single undoable designer transaction. A handler on ComponentRemoving
 * destroys the bar's button components when the bar itself is deleted, and Dispose detaches that
 * handler. A newly dropped bar gets a border with no shape on any of its four sides.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design; 
using System.Xml;
using System.Drawing.Drawing2D;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using Common = Draterio.Windows.Forms.v1.Common;

using NavigationLib = Draterio.Windows.Forms.v1.NavigationLib;
using NavigationLibResource = Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources;
using Draterio.Windows.Forms.v1.NavigationLib;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    /// <summary>
    /// Designer for NLMessageBar Control
    /// </summary>
    public class NLMessageBarDesigner : KBaseParentControlDesigner
    {
        /// <summary>
        /// Obtained in Initialize and used both to detach the removal handler in Dispose and to
        /// raise change notifications while buttons are destroyed; set to null once detached.
        /// </summary>
        private IComponentChangeService MyComponentChangeService;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // This runs after base.Initialize and reads MyQAMButton.MyQAMMenu.Items[1], so the
            // base menu must already be in place.
            CustomizeQuickAccessMenu();
            
            // Only the items added directly to the top menu, such as Edit Buttons, arrive through
            // this event; nested style items are built with QAMSubMenuHandler as their click
            // handler.
            MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
                          
            MyComponentChangeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));

            MyComponentChangeService.ComponentRemoving += new ComponentEventHandler(MyComponentChangeService_ComponentRemoving);
        }

        protected override void Dispose(bool disposing)
        {
            // The null check makes a second Dispose, or a designer whose Initialize never stored
            // the service, skip the unhooking.
            if (disposing && MyComponentChangeService != null)
            {
                // A new delegate can remove the handler because delegate equality compares target
                // and method, not instance.
                MyComponentChangeService.ComponentRemoving -= new ComponentEventHandler(MyComponentChangeService_ComponentRemoving);
                MyComponentChangeService = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fires for every component removed from the design surface, but acts only when the
        /// removed component is this designer's own bar. The Visible property descriptor is passed
        /// as the member in the changing and changed notifications around the button removal.
        /// </summary>
        void MyComponentChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (e.Component == Component)
            {
                NLMessageBar Mb = (NLMessageBar)Control;
                IDesignerHost Host = (IDesignerHost)this.GetService(typeof(IDesignerHost));

                MemberDescriptor VisibleDesc = TypeDescriptor.GetProperties(Component)["Visible"];
                MyComponentChangeService.OnComponentChanging(Component, VisibleDesc);
                    
                // Always takes index 0 after the previous removal has shifted the list; with three
                // buttons the loop runs three times and stops when Count reaches 0, and with none
                // it does not run.
                while (Mb.ButtonStyle.Buttons.Count> 0)
                {
                    NLMessageBarButton  Bt = Mb.ButtonStyle.Buttons[0];
                    Mb.ButtonStyle.Buttons.Remove(Bt);
                    // Each button is removed from the collection first and then destroyed through
                    // the host, so it also leaves the designer container.
                    Host.DestroyComponent(Bt);
                }

                // Reports false as the old value and true as the new one for the Visible member.
                MyComponentChangeService.OnComponentChanged(Component, VisibleDesc, false, true);
            }
        }

        /// <summary>
        /// Called only for a bar newly created in the designer, not for one loaded from existing
        /// code, so loaded bars keep their serialized border.
        /// </summary>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            NLMessageBar Mb = (NLMessageBar)Control;
            Mb.BorderStyle.BorderShape = new BorderShape(BorderShapes.None, BorderShapes.None, BorderShapes.None, BorderShapes.None);
        }

        /// <summary>
        /// The Name values come from CustomizeQuickAccessMenu. A name that matches no case, such as
        /// a base menu item, does nothing here.
        /// </summary>
        void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "MnEditButtons":
                    NLMessageBar Mb  = (NLMessageBar)Control;
                    // Opens the standard editor for the Buttons property of the ButtonStyle
                    // object, not of the bar itself.
                    EditorServiceContext.EditValue(this, Mb.ButtonStyle, "Buttons");
                    break;
                case "MnCoolBlueStyle":
                    // Each style case passes a whole XML string resource to ApplyItemStyle.
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_CoolBlue);
                    break;
                case "MnSoftXPStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_SoftXP);
                    break;
                case "MnBurningRedStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_BurningRed);
                    break;
                case "MnIceBlueStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_IceBlue);
                    break;
                case "MnLiveGreenStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_LiveGreen);
                    break;
                case "MnOffice2003Style":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2003);
                    break;
                case "MnOffice2007ModernBlueStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2007ModernBlue);
                    break;
                case "MnOffice2007ClassicBlueStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2007ClassicBlue);
                    break;
                case "MnOffice2007ModernSilverStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2007ModernSilver);
                    break;
                case "MnOffice2007ClassicSilverStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2007ClassicSilver);
                    break;
                case "MnOffice2007ModernBlackStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2007ModernBlack);
                    break;
                case "MnOffice2007ClassicBlackStyle":
                    ApplyItemStyle(NavigationLibResource.NLMessageBar_Office2007ClassicBlack);
                    break;
                
             }
        }

        /// <summary>
        /// Casts the item at index 1 of the quick access menu to ToolStripMenuItem, which throws
        /// InvalidCastException if that item is of another type. It adds an Office 2007 submenu
        /// with six variants, a separator and six more styles.
        /// </summary>
        private void CustomizeQuickAccessMenu()
        {
            ToolStripMenuItem mnStyle = (ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items[1];

            // The Office 2007 parent has no click handler; only its six children apply a style.
            ToolStripMenuItem mnOffice2007Style = new ToolStripMenuItem("Office 2007", NavigationLibResource.Style16, null, "MnOffice2007Style");

            mnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Modern Blue", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlueStyle"));
            mnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Classic Blue", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlueStyle"));
            mnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Modern Silver", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernSilverStyle"));
            mnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Classic Silver", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicSilverStyle"));
            mnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Modern Black", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlackStyle"));
            mnOffice2007Style.DropDownItems.Add(new ToolStripMenuItem("Classic Black", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlackStyle"));
            
                               
            mnStyle.DropDownItems.Add(mnOffice2007Style);

            mnStyle.DropDownItems.Add(new ToolStripSeparator());

            mnStyle.DropDownItems.Add(new ToolStripMenuItem("Office 2003", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnOffice2003Style"));
            mnStyle.DropDownItems.Add(new ToolStripMenuItem("Cool Blue", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnCoolBlueStyle"));
            mnStyle.DropDownItems.Add(new ToolStripMenuItem("Soft XP", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnSoftXPStyle"));
            mnStyle.DropDownItems.Add(new ToolStripMenuItem("Burning Red", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnBurningRedStyle"));
            mnStyle.DropDownItems.Add(new ToolStripMenuItem("Ice Blue", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnIceBlueStyle"));
            mnStyle.DropDownItems.Add(new ToolStripMenuItem("Live Green", NavigationLibResource.SingleStyle16, new EventHandler(QAMSubMenuHandler), "MnLiveGreenStyle"));
                        
            // Both inserts use index 1, so the second pushes the separator down. The final order
            // is Edit Buttons, separator, then the style menu, which moves from index 1 to index
            // 3.
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripMenuItem("Edit Buttons", NavigationLibResource.Edit16, null, "MnEditButtons"));
        }

        /// <summary>
        /// Wraps the plain click in ToolStripItemClickedEventArgs, with the sender as the clicked
        /// item, so nested items share the Name dispatch in MyQAMButton_MenuClicked.
        /// </summary>
        void QAMSubMenuHandler(object sender, EventArgs e)
        {
            MyQAMButton_MenuClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
        }
        
        /// <summary>
        /// The whole deserialization sits inside one transaction named "Apply Style", so undo
        /// reverts it as a single step. Malformed XML makes LoadXml throw before any property is
        /// set, and Commit is then not reached.
        /// </summary>
        private void ApplyItemStyle(string styleXml)
        {
            IDesignerHost Host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            DesignerTransaction Tran = Host.CreateTransaction("Apply Style");

            MemberDescriptor VisualStyleDesc = TypeDescriptor.GetProperties(Component)["VisualStyle"];
            
            RaiseComponentChanging(VisualStyleDesc);

            XmlDocument Xdoc = new XmlDocument();
            Xdoc.LoadXml(styleXml);

            // The interface is looked up by name, ignoring case. The same check before and after
            // keeps BeginInit and EndInit paired, so the component can defer work while many
            // properties are set.
            if (Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)Component).BeginInit();
            }


            Common.XmlSerializer.DeSerializeObjectFromXML(Component, Xdoc);
            
            if (Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)Component).EndInit();
            }			

            // Passes null for both old and new values, so listeners learn only that VisualStyle
            // changed.
            RaiseComponentChanged(VisualStyleDesc, null, null);
            Tran.Commit();
        }


    }
}
