/*
 * A modal design-time editor for breadcrumb items. It shows a dialog through the editor service
 * and, on OK, copies the dialog's root text, image, tag and item list onto the control's root item
 * between change notifications.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	public class NLBreadCrumbItemEditor : UITypeEditor 
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService IEditService = (IWindowsFormsEditorService) context.GetService(typeof(IWindowsFormsEditorService));

			if (IEditService != null) 
			{
				FrmNLBreadCrumbItemEditor Editor = new FrmNLBreadCrumbItemEditor((NLBreadCrumbItem)value, context);

				if (IEditService.ShowDialog(Editor) == DialogResult.OK) 
				{
					// This requires the edited property's owner to be an NLBreadCrumb, or the cast
					// throws.
					NLBreadCrumb BreadCrumb = (NLBreadCrumb) context.Instance;

					context.OnComponentChanging();

					BreadCrumb.RootItem.Text = Editor.RootItem.Text;
					BreadCrumb.RootItem.Image = Editor.RootItem.Image;
					BreadCrumb.RootItem.Tag = Editor.RootItem.Tag;

					// Clearing before AddRange leaves the root holding exactly the dialog's items,
					// with no duplicates.
					BreadCrumb.RootItem.Items.Clear();
					BreadCrumb.RootItem.Items.AddRange(Editor.GetItems());

					context.OnComponentChanged();

					Editor.Dispose();
					return value;
				}
				else 
				{
					Editor.Dispose();
				}
			}

			// Reached when no editor service exists or the dialog is cancelled.
			return base.EditValue(context, provider, value);
		}
	}
}
