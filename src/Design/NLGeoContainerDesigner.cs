/*
 * Adds designer quick-access menu entries to an NLGeoContainer: one that opens the GeoItems
 * collection editor and a set of preset colour themes. Initialize builds the menu and subscribes
 * to item clicks, and both top-level and nested theme items end in one switch on the item name.
 * Each theme is an XML string resource that ApplyItemStyle loads and writes into the component
 * inside a designer transaction, between change notifications and an initialization batch.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	using System;
    using System.Xml;
    using System.Reflection;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using Draterio.Windows.Forms.v1.Common;
    using Draterio.Windows.Forms.v1.Common.Design;
    using Draterio.Windows.Forms.v1.NavigationLib.Properties;

    public class NLGeoContainerDesigner : KBaseParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // Set the quick access menu
            CustomizeQuickAccessMenu();
            // Handle the Item Click Event
            this.MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
        }

        /// <summary>
        /// Dispatches on ToolStripItem.Name, so each case string must match the name given when the
        /// item was created in CustomizeQuickAccessMenu; a name with no case, such as the parent
        /// submenu item that only groups themes, does nothing.
        /// </summary>
        private void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "MnEditGeoItems":
                    // The cast throws InvalidCastException if this designer is attached to any
                    // other control type.
                    NLGeoContainer geo = (NLGeoContainer)Control;
                    // Edit the Geo Item collection
                    EditorServiceContext.EditValue(this, geo, "GeoItems");
                    break;
                case "MnCoolBlueStyle":
                    // Each theme case passes a resource string holding that theme's settings as
                    // XML.
                    ApplyItemStyle(Resources.NLGeoContainer_CoolBlue);
                    break;
                case "MnSoftXPStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_SoftXP);
                    break;
                case "MnBurningRedStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_BurningRed);
                    break;
                case "MnIceBlueStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_IceBlue);
                    break;
                case "MnLiveGreenStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_LiveGreen);
                    break;
                // Office 2003
                case "MnOffice2003Style":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2003);
                    break;
                // Office 2007 Modern Blue
                case "MnOffice2007ModernBlueStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2007ModernBlue);
                    break;
                // Office 2007 Classic Blue
                case "MnOffice2007ClassicBlueStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2007ClassicBlue);
                    break;
                // Office 2007 Modern Silver
                case "MnOffice2007ModernSilverStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2007ModernSilver);
                    break;
                // Office 2007 Classic Silver
                case "MnOffice2007ClassicSilverStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2007ClassicSilver);
                    break;
                // Office 2007 Modern Black
                case "MnOffice2007ModernBlackStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2007ModernBlack);
                    break;
                // Office 2007 Classic Black
                case "MnOffice2007ClassicBlackStyle":
                    ApplyItemStyle(Resources.NLGeoContainer_Office2007ClassicBlack);
                    break;
            }
        }

        /// <summary>
        /// Assumes the base menu holds a ToolStripMenuItem at index 1, which becomes the parent of
        /// the theme entries; the cast throws otherwise.
        /// </summary>
        private void CustomizeQuickAccessMenu()
        {
            // Insert a new menu into the existing menu
            ToolStripMenuItem styleMenu = (ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items[1];
            // Add Office 2007 Styles SubMenu
            ToolStripMenuItem office2007MenuItem = new ToolStripMenuItem(
                "Office 2007", Resources.Style16, null, "MnOffice2007Style");

            // Nested items get QAMSubMenuHandler for Click because selecting an item inside a
            // drop-down does not raise ItemClicked on the top-level menu.
            office2007MenuItem.DropDownItems.Add(
                new ToolStripMenuItem("Modern Blue", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlueStyle"));
            office2007MenuItem.DropDownItems.Add(
                new ToolStripMenuItem("Classic Blue", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlueStyle"));

            office2007MenuItem.DropDownItems.Add(
                new ToolStripMenuItem("Modern Silver", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernSilverStyle"));
            
            office2007MenuItem.DropDownItems.Add(
                new ToolStripMenuItem("Classic Silver", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicSilverStyle"));
            
            office2007MenuItem.DropDownItems.Add(
                new ToolStripMenuItem("Modern Black", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2007ModernBlackStyle"));
            
            office2007MenuItem.DropDownItems.Add(
                new ToolStripMenuItem("Classic Black", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2007ClassicBlackStyle"));
            
            styleMenu.DropDownItems.Add(office2007MenuItem);

            styleMenu.DropDownItems.Add(
                new ToolStripSeparator());
            
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Office 2003", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnOffice2003Style"));
            
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Cool Blue", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnCoolBlueStyle"));
            
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Soft XP", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnSoftXPStyle"));
            
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Burning Red", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnBurningRedStyle"));
            
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Ice Blue", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnIceBlueStyle"));
            
            styleMenu.DropDownItems.Add(
                new ToolStripMenuItem("Live Green", Resources.SingleStyle16, 
                new EventHandler(QAMSubMenuHandler), "MnLiveGreenStyle"));

            // Both inserts use index 1, so the later one lands first: a base menu of [A, Style]
            // becomes [A, Edit Geo Items, separator, Style], and styleMenu still refers to the
            // moved item.
            MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());
            
            // This item has no Click handler; it reaches MyQAMButton_MenuClicked only through the
            // MenuItemClicked subscription made in Initialize.
            MyQAMButton.MyQAMMenu.Items.Insert(1, 
                new ToolStripMenuItem("Edit Geo Items", Resources.Edit16, 
                null, "MnEditGeoItems"));
        }

        /// <summary>
        /// Wraps the clicked item in ToolStripItemClickedEventArgs so nested theme items run
        /// through the same name switch as top-level items; sender must be a ToolStripItem or the
        /// cast throws.
        /// </summary>
        private void QAMSubMenuHandler(object sender, EventArgs e)
        {
            MyQAMButton_MenuClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
        }

        private void ApplyItemStyle(string styleXml)
        {
            // The transaction groups the change notifications and property writes so the whole
            // theme change is undone as one step; it is committed only after Changed is raised.
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            DesignerTransaction trans = host.CreateTransaction("Apply Style");
            // The VisualStyle property descriptor is the member reported in both change
            // notifications; if the component has no such property it is null, and the
            // notifications then describe the component as a whole.
            MemberDescriptor member = TypeDescriptor.GetProperties(Component)["VisualStyle"];
            RaiseComponentChanging(member); // Raise the Component Changing event

            XmlDocument xml = new XmlDocument();
            // Malformed theme XML makes LoadXml throw XmlException before any property is written.
            xml.LoadXml(styleXml);
            // Deserialize the xml model to the Style Settings of the Geo Container
            if(Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)Component).BeginInit();
            }
            // This call runs between BeginInit and EndInit when the component implements
            // ISupportInitialize (matched by interface name, ignoring case), so the component can
            // batch its updates until every setting from the XML is written.
            XmlSerializer.DeSerializeObjectFromXML(Component, xml);
            if(Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)Component).EndInit();
            }

            // Old and new values are passed as null, so listeners learn only that VisualStyle
            // changed, not what it changed from.
            RaiseComponentChanged(member, null, null); // Raise the Component Changed event
            trans.Commit();
        }
	}
}
