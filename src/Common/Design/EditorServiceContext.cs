/*
 * EditorServiceContext: lets a designer command (a quick-access menu item) open the editor of a
 * property as the property grid would: the property's UITypeEditor, or a CollectionEditor for a
 * collection property without one. The context is the ITypeDescriptorContext and service provider
 * handed to the editor: it answers IWindowsFormsEditorService itself (modal dialogs, and drop-down
 * controls shown in a small borderless window under the mouse) and every other service from the
 * designed component's site. Its OnComponentChanging/OnComponentChanged go to the designer's
 * IComponentChangeService, so the edit is recorded for undo and code generation; EditValue raises
 * them itself when the editor changed the value without doing so (a new value, or a collection
 * edited in place).
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.Common.Design
{
	/// <summary>
	/// Opens the editor of a property from a designer.
	/// </summary>
	public class EditorServiceContext : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		#region Fields

		private ComponentDesigner PDesigner;
		private object PInstance;
		private PropertyDescriptor PPropertyDescriptor;
		private IComponentChangeService PChangeService;
		private bool PChangeRaised;
		private Form PDropDownForm;

		#endregion

		#region Constructor

		/// <summary>
		/// A context for editing a property of an object (the designer's component, or an object
		/// it holds) on behalf of a designer.
		/// </summary>
		public EditorServiceContext(ComponentDesigner designer, object instance, PropertyDescriptor propertyDescriptor)
		{
			this.PDesigner = designer;
			this.PInstance = instance;
			this.PPropertyDescriptor = propertyDescriptor;
		}

		#endregion

		#region Edit

		/// <summary>
		/// Opens the editor of a property of an object and returns the value it gives back (the
		/// current value when there is no editor or it was cancelled).
		/// </summary>
		/// <param name="designer">The designer the command belongs to; its component's site
		/// provides the services and receives the change notifications when the edited object is
		/// not a component of the design itself.</param>
		/// <param name="instance">The object that has the property: the component, or an object it
		/// holds (such as a style).</param>
		/// <param name="propertyName">The name of the property.</param>
		public static object EditValue(ComponentDesigner designer, object instance, string propertyName)
		{
			PropertyDescriptor MyProperty = TypeDescriptor.GetProperties(instance)[propertyName];

			EditorServiceContext MyContext = new EditorServiceContext(designer, instance, MyProperty);
			UITypeEditor MyEditor = (UITypeEditor)MyProperty.GetEditor(typeof(UITypeEditor));
			if (MyEditor == null && typeof(ICollection).IsAssignableFrom(MyProperty.PropertyType))
			{
				MyEditor = new CollectionEditor(MyProperty.PropertyType);
			}
			object MyOldValue = MyProperty.GetValue(instance);
			if (MyEditor == null)
			{
				return MyOldValue;
			}

			// The items a collection holds before the edit, to tell whether an editor that works on
			// the collection itself changed it.
			object[] MyOldItems = GetItems(MyOldValue);

			IDesignerHost MyHost = (IDesignerHost)MyContext.GetService(typeof(IDesignerHost));
			DesignerTransaction MyTransaction = (MyHost != null) ? MyHost.CreateTransaction("Edit " + propertyName) : null;
			try
			{
				object MyNewValue = MyEditor.EditValue(MyContext, MyContext, MyOldValue);

				if (ValueChanged(MyOldValue, MyNewValue) && !MyProperty.IsReadOnly)
				{
					if (MyContext.OnComponentChanging())
					{
						MyProperty.SetValue(instance, MyNewValue);
						MyContext.OnComponentChanged();
					}
				}
				else if (!MyContext.PChangeRaised && ItemsChanged(MyOldItems, GetItems(MyOldValue)))
				{
					// The editor changed the collection in place without telling the designer.
					MyContext.OnComponentChanging();
					MyContext.OnComponentChanged();
				}

				if (MyTransaction != null)
				{
					MyTransaction.Commit();
					MyTransaction = null;
				}
				return MyNewValue;
			}
			finally
			{
				if (MyTransaction != null)
				{
					MyTransaction.Cancel();
				}
			}
		}

		/// <summary>
		/// True when the editor gave back another value: a different object, or for a value type
		/// or a string (boxed or built afresh by the editor) a different value.
		/// </summary>
		private static bool ValueChanged(object oldValue, object newValue)
		{
			if (oldValue is ValueType || newValue is ValueType || oldValue is string || newValue is string)
			{
				return !object.Equals(oldValue, newValue);
			}
			return !object.ReferenceEquals(oldValue, newValue);
		}

		private static object[] GetItems(object value)
		{
			ICollection MyCollection = value as ICollection;
			if (MyCollection == null)
			{
				return null;
			}
			object[] MyItems = new object[MyCollection.Count];
			MyCollection.CopyTo(MyItems, 0);
			return MyItems;
		}

		private static bool ItemsChanged(object[] before, object[] after)
		{
			if (before == null || after == null)
			{
				return before != after;
			}
			if (before.Length != after.Length)
			{
				return true;
			}
			for (int i = 0; i < before.Length; i++)
			{
				if (!object.ReferenceEquals(before[i], after[i]))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region ITypeDescriptorContext

		/// <summary>
		/// The container of the designed component.
		/// </summary>
		public IContainer Container
		{
			get
			{
				ISite MySite = this.PDesigner.Component != null ? this.PDesigner.Component.Site : null;
				return (MySite != null) ? MySite.Container : null;
			}
		}

		/// <summary>
		/// The object whose property is edited.
		/// </summary>
		public object Instance
		{
			get { return this.PInstance; }
		}

		/// <summary>
		/// The property that is edited.
		/// </summary>
		public PropertyDescriptor PropertyDescriptor
		{
			get { return this.PPropertyDescriptor; }
		}

		/// <summary>
		/// Announces a change of the property. The change is reported on the edited object when it
		/// is a component of the design, otherwise on the designer's component as a whole. Returns
		/// false when the change is refused (the document cannot be checked out).
		/// </summary>
		public bool OnComponentChanging()
		{
			IComponentChangeService MyChangeService = this.ChangeService;
			if (MyChangeService == null)
			{
				return true;
			}
			try
			{
				MyChangeService.OnComponentChanging(this.ChangedComponent, this.ChangedMember);
			}
			catch (CheckoutException ex)
			{
				if (ex == CheckoutException.Canceled)
				{
					return false;
				}
				throw;
			}
			return true;
		}

		/// <summary>
		/// Reports that the property changed.
		/// </summary>
		public void OnComponentChanged()
		{
			this.PChangeRaised = true;
			IComponentChangeService MyChangeService = this.ChangeService;
			if (MyChangeService != null)
			{
				MyChangeService.OnComponentChanged(this.ChangedComponent, this.ChangedMember, null, null);
			}
		}

		private IComponentChangeService ChangeService
		{
			get
			{
				if (this.PChangeService == null)
				{
					this.PChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
				}
				return this.PChangeService;
			}
		}

		private bool InstanceIsDesignComponent
		{
			get
			{
				IComponent MyComponent = this.PInstance as IComponent;
				return (MyComponent != null) && (MyComponent.Site != null) && (MyComponent.Site.Container == this.Container);
			}
		}

		private object ChangedComponent
		{
			get { return this.InstanceIsDesignComponent ? this.PInstance : this.PDesigner.Component; }
		}

		private MemberDescriptor ChangedMember
		{
			get { return this.InstanceIsDesignComponent ? this.PPropertyDescriptor : null; }
		}

		#endregion

		#region IServiceProvider

		/// <summary>
		/// This context for ITypeDescriptorContext and IWindowsFormsEditorService; any other service
		/// from the site of the designed component.
		/// </summary>
		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(ITypeDescriptorContext) || serviceType == typeof(IWindowsFormsEditorService))
			{
				return this;
			}
			ISite MySite = this.PDesigner.Component != null ? this.PDesigner.Component.Site : null;
			return (MySite != null) ? MySite.GetService(serviceType) : null;
		}

		#endregion

		#region IWindowsFormsEditorService

		/// <summary>
		/// Shows an editor's dialog, through the design environment's IUIService when there is one
		/// (it gives the dialog the right owner).
		/// </summary>
		public DialogResult ShowDialog(Form dialog)
		{
			if (dialog == null)
			{
				throw new ArgumentNullException("dialog");
			}
			IUIService MyUIService = (IUIService)this.GetService(typeof(IUIService));
			if (MyUIService != null)
			{
				return MyUIService.ShowDialog(dialog);
			}
			return dialog.ShowDialog();
		}

		/// <summary>
		/// Shows an editor's drop-down control in a small borderless window at the mouse, and
		/// returns when CloseDropDown is called, Escape is pressed or the window loses the focus.
		/// </summary>
		public void DropDownControl(Control control)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}
			this.CloseDropDown();

			Form MyForm = new Form();
			MyForm.FormBorderStyle = FormBorderStyle.None;
			MyForm.ShowInTaskbar = false;
			MyForm.StartPosition = FormStartPosition.Manual;
			MyForm.KeyPreview = true;
			MyForm.TopMost = true;
			MyForm.Padding = new Padding(1);
			MyForm.BackColor = SystemColors.ControlDarkDark;
			MyForm.ClientSize = new Size(control.Width + 2, control.Height + 2);

			// Below the mouse, kept on the screen.
			Rectangle MyArea = Screen.FromPoint(Cursor.Position).WorkingArea;
			Point MyLocation = Cursor.Position;
			MyLocation.X = Math.Max(MyArea.Left, Math.Min(MyLocation.X, MyArea.Right - MyForm.Width));
			if (MyLocation.Y + MyForm.Height > MyArea.Bottom)
			{
				MyLocation.Y = Math.Max(MyArea.Top, MyLocation.Y - MyForm.Height);
			}
			MyForm.Location = MyLocation;

			control.Dock = DockStyle.Fill;
			MyForm.Controls.Add(control);
			MyForm.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Escape)
				{
					this.CloseDropDown();
				}
			};
			MyForm.Deactivate += delegate(object sender, EventArgs e)
			{
				this.CloseDropDown();
			};

			this.PDropDownForm = MyForm;
			try
			{
				MyForm.Show();
				MyForm.Activate();
				control.Focus();
				// The drop-down is modal for the editor: wait here, processing messages, until it is closed.
				while (this.PDropDownForm == MyForm && MyForm.Visible)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
			}
			finally
			{
				if (this.PDropDownForm == MyForm)
				{
					this.PDropDownForm = null;
				}
				MyForm.Controls.Remove(control);
				MyForm.Dispose();
			}
		}

		/// <summary>
		/// Closes the drop-down window shown by DropDownControl.
		/// </summary>
		public void CloseDropDown()
		{
			Form MyForm = this.PDropDownForm;
			if (MyForm != null)
			{
				this.PDropDownForm = null;
				MyForm.Hide();
			}
		}

		#endregion
	}
}
