/*
 * Design-time behavior for the breadcrumb control: it gives newly created controls starting
 * values, adds an Edit Items entry and style choices to the quick-access menu supplied by the base
 * designer, and applies a chosen style. Menu clicks are routed by item Name through one
 * dispatcher, and style entries nested in drop-downs carry their own Click handler that forwards
 * there. A style is an XML resource string that is parsed and deserialized onto the component
 * inside a designer transaction, wrapped in change notifications on its VisualStyle property so
 * the host treats it as one designer change.
 */
using System;
using System.ComponentModel;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    public class NLBreadCrumbDesigner:KBaseControlDesigner
    {
        #region Public methods
        /// <summary>
        /// The base call must come first: CustomizeQuickAccessMenu reads MyQAMButton's menu and
        /// casts its item at index 1, so that menu has to be populated by then; the click
        /// subscription is added once the entries exist.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            CustomizeQuickAccessMenu();
            this.MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
        }

        /// <summary>
        /// Runs when the designer creates a new breadcrumb, not when one is loaded from existing
        /// code, so these values are only starting defaults the developer can change afterwards.
        /// </summary>
        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);
            // The cast assumes the designed control is an NLBreadCrumb; any other type throws
            // InvalidCastException here.
            NLBreadCrumb LNLBreadCrumb = (NLBreadCrumb)this.Control;
            LNLBreadCrumb.RootItem.Text = "Root";
            LNLBreadCrumb.BorderStyle.EdgeRadius = 7;
            LNLBreadCrumb.BorderStyle.SmoothingMode = SmoothingModes.AntiAlias;
            LNLBreadCrumb.ItemStyle.BackgroundStyle.PaintType = PaintTypes.BitmapInverted ;
        }
        #endregion


        #region MyQAM related

        /// <summary>
        /// Cases match the Name strings assigned in CustomizeQuickAccessMenu; a name with no case,
        /// such as the Office 2007 parent entry MnOffice2007Style, falls through and nothing
        /// happens, so renaming a menu item means renaming its case too.
        /// </summary>
        void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "MnEditItems":
                    NLBreadCrumb breadCrumb = ((NLBreadCrumb)this.Control);
                    // Passes the control and the name of its RootItem property to
                    // EditorServiceContext, so item editing goes through that property.
                    EditorServiceContext.EditValue(this, breadCrumb, "RootItem");
                    break;
                #region Style Menu


                case "MnSystemStyle":
                    this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_System);
                    break;
                case "MnCoolBlueStyle":
                    this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_CoolBlue);
                    break;
                case "MnSoftXPStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_SoftXP);
                    break;
                case "MnBurningRedStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_BurningRed);
                    break;
                case "MnIceBlueStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_IceBlue);
                    break;
                case "MnLiveGreenStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_LiveGreen);
                    break;
                case "MnOffice2003Style":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2003);
                    break;
                case "MnOffice2007ModernBlueStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2007ModernBlue);
                    break;
                case "MnOffice2007ClassicBlueStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2007ClassicBlue);
                    break;
                case "MnOffice2007ModernSilverStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2007ModernSilver);
                    break;
                case "MnOffice2007ClassicSilverStyle":
                        this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2007ClassicSilver);
                    break;
                case "MnOffice2007ModernBlackStyle":
                    this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2007ModernBlack);
                    break;
                case "MnOffice2007ClassicBlackStyle":
                    this.ApplyItemStyle(Properties.Resources.NLBreadCrumb_Office2007ClassicBlack);
                    break;
                    #endregion
            }
        }

        private void CustomizeQuickAccessMenu()
        {
            #region Style Menu

            #region Styles sub menu
            // Items[1] must be read before the two inserts below shift the menu, and the cast
            // throws if that entry is not a ToolStripMenuItem. The Office 2007 group is added
            // first so it sits at the top of the submenu, above a separator and the single styles.
            ToolStripMenuItem itemStyle = (ToolStripMenuItem)this.MyQAMButton.MyQAMMenu.Items[1];
            // The parent entry gets no Click handler, so clicking it only opens its own drop-down
            // of six Office 2007 variants.
            ToolStripMenuItem itemOfficeStyle = new ToolStripMenuItem("Office 2007", Properties.Resources.Style16, null, "MnOffice2007Style");
            itemOfficeStyle.DropDownItems.Add(new ToolStripMenuItem("Modern Blue", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2007ModernBlueStyle"));
            itemOfficeStyle.DropDownItems.Add(new ToolStripMenuItem("Classic Blue", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2007ClassicBlueStyle"));
            itemOfficeStyle.DropDownItems.Add(new ToolStripMenuItem("Modern Silver", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2007ModernSilverStyle"));
            itemOfficeStyle.DropDownItems.Add(new ToolStripMenuItem("Classic Silver", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2007ClassicSilverStyle"));
            itemOfficeStyle.DropDownItems.Add(new ToolStripMenuItem("Modern Black", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2007ModernBlackStyle"));
            itemOfficeStyle.DropDownItems.Add(new ToolStripMenuItem("Classic Black", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2007ClassicBlackStyle"));
            itemStyle.DropDownItems.Add(itemOfficeStyle);
            itemStyle.DropDownItems.Add(new ToolStripSeparator());
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("System", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnSystemStyle"));
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("Office 2003", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnOffice2003Style"));
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("Cool Blue", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnCoolBlueStyle"));
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("Soft XP", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnSoftXPStyle"));
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("Burning Red", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnBurningRedStyle"));
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("Ice Blue", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnIceBlueStyle"));
            itemStyle.DropDownItems.Add(new ToolStripMenuItem("Live Green", Properties.Resources.SingleStyle16, new EventHandler(this.QAMSubMenuHandler), "MnLiveGreenStyle"));
            #endregion

            // Both inserts use index 1, so the second pushes the first down: starting from [0] A,
            // [1] Styles, the separator gives [0] A, [1] separator, [2] Styles, and Edit Items
            // then gives [0] A, [1] Edit Items, [2] separator, [3] Styles.
            this.MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());
            this.MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripMenuItem("Edit Items", Properties.Resources.Edit16, null, "MnEditItems"));
            #endregion
        }

        /// <summary>
        /// Wraps the clicked item in ToolStripItemClickedEventArgs so nested style entries reach
        /// the same Name-based dispatcher as top-level entries; sender must be a ToolStripItem or
        /// the cast throws.
        /// </summary>
        private void QAMSubMenuHandler(object sender, EventArgs e)
        {
            this.MyQAMButton_MenuClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Order matters: the transaction is opened, the change is announced, the XML is parsed and
        /// applied, the change is reported, and the transaction is committed, so the host sees the
        /// whole style swap as one change named Apply Style.
        /// </summary>
        private void ApplyItemStyle(string styleXml)
        {
            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            DesignerTransaction transaction = host.CreateTransaction("Apply Style");

            // If the component has no property named VisualStyle, the lookup yields null and the
            // notifications then describe the component as a whole.
            MemberDescriptor pdVisualStyle = TypeDescriptor.GetProperties(this.Component)["VisualStyle"];

            this.RaiseComponentChanging(pdVisualStyle);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(styleXml);
            // The interface is looked up by name with case ignored; BeginInit and EndInit are
            // called only when the component implements ISupportInitialize, which lets it hold
            // back work until all deserialized values are set.
            if (this.Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)(this.Component)).BeginInit();
            }
            // The existing component and the parsed document are passed in and nothing is
            // returned, so values are written onto the designed control itself.
            XmlSerializer.DeSerializeObjectFromXML(this.Component, doc);
            if (this.Component.GetType().GetInterface("ISupportInitialize", true) != null)
            {
                ((ISupportInitialize)(this.Component)).EndInit();
            }
            
            this.RaiseComponentChanged(pdVisualStyle, null, null);
            transaction.Commit();
        }
        #endregion
    }
}
