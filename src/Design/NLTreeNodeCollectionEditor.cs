/*
 * Edits an NLTreeView's nodes in a modal dialog from the property grid. EditValue opens
 * FrmNLTreeNodeCollectionEditor on the current collection. When the dialog returns OK, it replaces
 * the control's nodes with copies of the dialog's nodes, between component-change notifications so
 * the designer records the edit.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    using System;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using System.Collections.Generic;

    /// <summary>
    /// Provides a custom editor with a WindowsFormsEditorService
    /// instance so that Windows Forms modal dialog boxes can be displayed.
    /// </summary>
    public class NLTreeNodeCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Gets the editor style.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // UITypeEditorEditStyle.Modal: Displays a modal dialog box, for the Nodes of an NLTreeView only
            // (a node's own Nodes in the dialog's grid get no button: the dialog edits whole trees).
            return context != null && context.Instance is NLTreeView ? UITypeEditorEditStyle.Modal : UITypeEditorEditStyle.None;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The service is taken from the context; without it, or for anything but an NLTreeView's
            // Nodes, no dialog is shown and the base editor's result, the unchanged value, is returned.
            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)context.GetService(typeof(IWindowsFormsEditorService));
            if (editorService != null && context.Instance is NLTreeView)
            {
                FrmNLTreeNodeCollectionEditor collForm = new FrmNLTreeNodeCollectionEditor((NLTreeNodeCollection)value, context);
                if (editorService.ShowDialog(collForm) == System.Windows.Forms.DialogResult.OK)
                {
                    NLTreeView treeView = (NLTreeView)context.Instance;

                    // Changing is raised before the nodes are cleared and Changed after the new
                    // ones are added, so undo and serialization see a single edit.
                    context.OnComponentChanging();
                    // Clear the existing nodes from the control
                    treeView.Nodes.Clear();
                    List<NLTreeNode> rootNodes = new List<NLTreeNode>();
                    foreach (NLTreeNode parentNode in collForm.GetNodes())
                    {
                        // Each root node is copied rather than moved out of the dialog.
                        rootNodes.Add(parentNode.Copy());
                    }
                    // Add the new collection to the tree view.
                    treeView.Nodes.AddRange(rootNodes.ToArray());
                    context.OnComponentChanged();

                    //Return the new collection...
                    NLTreeNodeCollection newNodes = collForm.GetNodes();
                    collForm.Dispose();
                    return newNodes;
                }

                collForm.Dispose();
            }
            return base.EditValue(context, provider, value);
        }
    }
}
