/*
 * Supplies design-time support for the NLTreeView control. Initialize first runs the base
 * designer, then adds an "Edit Nodes" entry to the quick access menu that the base panel designer
 * provides, then subscribes to that menu's click event. When a new tree view is dropped on a form,
 * InitializeNewComponent gives its check boxes, plus/minus glyphs, radio buttons and selection
 * frames a steel-blue gradient look. GetItemStyleXML maps a style name to an XML resource for the
 * tree view, and clicking Edit Nodes opens the editor for the control's Nodes property.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using System.Drawing;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib.Properties;


namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    public class NLTreeViewDesigner : Draterio.Windows.Forms.v1.Common.Design.KBasePanelControlDesigner
    {
        #region Init

            #region Initialize

            /// <summary>
            /// The base initialization runs before the quick access menu is changed, and the menu
            /// entry is inserted before the click handler is attached. Each call adds another entry
            /// and another handler subscription.
            /// </summary>
            public override void Initialize(IComponent component)
            {
                base.Initialize(component);

                this.CustomizeQuickAccessMenu();
                this.MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuClicked);
            }

            /// <summary>
            /// The base initializer runs first, and the defaults below are then set over whatever
            /// it assigned. The WinForms designer calls this only for a newly created component,
            /// not when it reloads an existing form.
            /// </summary>
            public override void InitializeNewComponent(IDictionary defaultValues)
            {
                base.InitializeNewComponent(defaultValues);

                // The cast throws InvalidCastException if this designer is attached to anything
                // other than an NLTreeView.
                NLTreeView MyTreeView = (NLTreeView)this.Control;

                MyTreeView.NodeStyle.CheckBoxStyle.ForeColor = Color.SteelBlue;
                MyTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientAngle = 45;
                MyTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientStartColor = Color.White;
                MyTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientEndColor = Color.LightSteelBlue;
                // All four BorderShape arguments are None for check boxes, while radio buttons
                // further down get Normal on all four.
                MyTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape = 
                    new BorderShape(BorderShapes.None,
                    BorderShapes.None,
                    BorderShapes.None,
                    BorderShapes.None);
                MyTreeView.NodeStyle.CheckBoxStyle.BorderStyle.SolidColor = Color.SteelBlue;
                
                // The plus/minus glyph uses the same 45-degree white to light steel blue gradient
                // as the check box. Its border is styled through EdgeRadius rather than a
                // BorderShape.
                MyTreeView.NodeStyle.PlusMinusStyle.ForeColor = Color.SteelBlue;
                MyTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientAngle = 45;
                MyTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientStartColor = Color.White;
                MyTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientEndColor = Color.LightSteelBlue;
                MyTreeView.NodeStyle.PlusMinusStyle.BorderStyle.EdgeRadius = 2;
                MyTreeView.NodeStyle.PlusMinusStyle.BorderStyle.SolidColor = Color.SteelBlue;

                MyTreeView.NodeStyle.RadioButtonStyle.ForeColor = Color.SteelBlue;
                MyTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientAngle = 45;
                MyTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientStartColor = Color.White;
                MyTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientEndColor = Color.LightSteelBlue;
                MyTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape =
                    new BorderShape(BorderShapes.Normal,
                    BorderShapes.Normal,
                    BorderShapes.Normal,
                    BorderShapes.Normal);
                MyTreeView.NodeStyle.RadioButtonStyle.BorderStyle.SmoothingMode =
                     SmoothingModes.AntiAlias;
                MyTreeView.NodeStyle.RadioButtonStyle.BorderStyle.SolidColor = Color.SteelBlue;
                // Only the radio button style gets a ForeIndent, which is 3 on each axis.
                MyTreeView.NodeStyle.RadioButtonStyle.ForeIndent = new Point(3, 3);
            
                // The hot-track and selected frames get the same EdgeRadius of 4, so a hovered
                // node and a selected node have matching corners.
                MyTreeView.NodeStyle.SelectionStyle.HotTrackStyle.BorderStyle.EdgeRadius = 4;
                MyTreeView.NodeStyle.SelectionStyle.SelectedStyle.BorderStyle.EdgeRadius = 4;    
            }

            #endregion
                   
        #endregion

            
        #region Modified XMLs Type Support

            /// <summary>
            /// Returns the embedded XML resource for a style name. The switch is case-sensitive and
            /// exact, so "IceBlue" gives NLTreeView_IceBlue, while "iceblue" or any name that is
            /// not listed gives string.Empty.
            /// </summary>
            protected override string GetItemStyleXML(string ItemName)
            {
                string MyXML = string.Empty;

                switch (ItemName)
                {

                    case "Office2007ModernBlue":
                        MyXML = Resources.NLTreeView_Office2007ModernBlue;
                        break;

                    case "Office2007ClassicBlue":
                        MyXML = Resources.NLTreeView_Office2007ClassicBlue;
                        break;

                    case "Office2007ModernSilver":
                        MyXML = Resources.NLTreeView_Office2007ModernSilver;
                        break;

                    case "Office2007ClassicSilver":
                        MyXML = Resources.NLTreeView_Office2007ClassicSilver;
                        break;

                    case "Office2007ModernBlack":
                        MyXML = Resources.NLTreeView_Office2007ModernBlack;
                        break;

                    case "Office2007ClassicBlack":
                        MyXML = Resources.NLTreeView_Office2007ClassicBlack;
                        break;                                    

                    case "Office2003":
                        MyXML = Resources.NLTreeView_Office2003;
                        break;

                    case "CoolBlue":
                        MyXML = Resources.NLTreeView_CoolBlue;
                        break;

                    case "SoftXP":
                        MyXML = Resources.NLTreeView_SoftXP;
                        break;

                    case "BurningRed":
                        MyXML = Resources.NLTreeView_BurningRed;
                        break;

                    case "IceBlue":
                        MyXML = Resources.NLTreeView_IceBlue;
                        break;

                    case "LiveGreen":
                        MyXML = Resources.NLTreeView_LiveGreen;
                        break;
                }

                return MyXML;
            }            
        #endregion        
        
        #region Quick Access Menu Related

            /// <summary>
            /// Dispatches on the Name of the clicked menu item. Only "MnEditNodes", which is the
            /// name given to the item in CustomizeQuickAccessMenu, does anything. Clicks on any
            /// other item fall through without effect.
            /// </summary>
            private void MyQAMButton_MenuClicked(object sender, ToolStripItemClickedEventArgs e)
            {
                NLTreeView MyControl;

                switch (e.ClickedItem.Name)
                {
                    case "MnEditNodes":
                        MyControl = (NLTreeView)this.Control;
                        // Passes the designer, the tree view and the property name "Nodes" to
                        // EditValue, which opens the editor for that property.
                        Draterio.Windows.Forms.v1.Common.Design.EditorServiceContext.EditValue(this, MyControl, "Nodes");
                        break;                    
                }
            }

            /// <summary>
            /// The base item at index 1 is cast to ToolStripMenuItem, so the menu must already hold
            /// at least two items and the second must be a ToolStripMenuItem.
            /// </summary>
            private void CustomizeQuickAccessMenu()
            {
                //Get The Base Menu Strip
                ToolStripMenuItem MyBasicMenu = (ToolStripMenuItem)(this.MyQAMButton.MyQAMMenu.Items[1]);

                // The separator is inserted at index 1 first, and the Edit Nodes item is then
                // inserted at the same index. The resulting order is: original item 0, Edit Nodes,
                // separator, original item 1.
                this.MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripSeparator());

                this.MyQAMButton.MyQAMMenu.Items.Insert(1, new ToolStripMenuItem("Edit Nodes", Resources.Edit16, null, "MnEditNodes"));                
            }
        #endregion         
       
    }
}
