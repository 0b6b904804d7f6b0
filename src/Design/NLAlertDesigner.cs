/*
 * NLAlertDesigner: the designer of NLAlert, a component that shows alert windows at run time and
 * has nothing to draw on the form. It offers two verbs, "Edit Items..." (the alert items) and
 * "Edit Title Buttons..." (the NLAlertButtons of AlertStyle.TitleButtonStyle), which open the
 * property editors through EditorServiceContext. The title buttons are components of the design
 * (the collection editor creates them through the designer host), so the designer reports them as
 * associated components, which makes copy and paste take them along, and destroys them when the
 * NLAlert is removed, so that no orphan button stays in the form's code.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using Draterio.Windows.Forms.v1.Common.Design;

	/// <summary>
	/// The designer of NLAlert.
	/// </summary>
	public class NLAlertDesigner : ComponentDesigner
	{
		#region Fields

		private IComponentChangeService MyComponentChangeService;
		private DesignerVerbCollection MyVerbs;

		#endregion

		#region Initialization

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			MyComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (MyComponentChangeService != null)
			{
				MyComponentChangeService.ComponentRemoving += new ComponentEventHandler(MyComponentChangeService_ComponentRemoving);
			}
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

		#endregion

		#region Verbs

		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (MyVerbs == null)
				{
					MyVerbs = new DesignerVerbCollection();
					MyVerbs.Add(new DesignerVerb("Edit Items...", new EventHandler(OnEditItems)));
					MyVerbs.Add(new DesignerVerb("Edit Title Buttons...", new EventHandler(OnEditTitleButtons)));
				}
				return MyVerbs;
			}
		}

		private void OnEditItems(object sender, EventArgs e)
		{
			EditorServiceContext.EditValue(this, Component, "Items");
		}

		private void OnEditTitleButtons(object sender, EventArgs e)
		{
			NLAlert alert = (NLAlert)Component;
			EditorServiceContext.EditValue(this, alert.AlertStyle.TitleButtonStyle, "Buttons");
		}

		#endregion

		#region Title buttons

		/// <summary>
		/// The title buttons, which belong to the NLAlert.
		/// </summary>
		public override ICollection AssociatedComponents
		{
			get
			{
				ArrayList components = new ArrayList(base.AssociatedComponents);
				NLAlert alert = Component as NLAlert;
				if (alert != null && alert.AlertStyle != null && alert.AlertStyle.TitleButtonStyle != null)
				{
					foreach (NLAlertButton button in alert.AlertStyle.TitleButtonStyle.Buttons)
					{
						if (button.Site != null)
						{
							components.Add(button);
						}
					}
				}
				return components;
			}
		}

		private void MyComponentChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
		{
			if (e.Component != Component)
			{
				return;
			}
			NLAlert alert = (NLAlert)Component;
			if (alert.AlertStyle == null || alert.AlertStyle.TitleButtonStyle == null)
			{
				return;
			}
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			NLAlertButtonCollection buttons = alert.AlertStyle.TitleButtonStyle.Buttons;

			MemberDescriptor member = TypeDescriptor.GetProperties(Component)["AlertStyle"];
			MyComponentChangeService.OnComponentChanging(Component, member);
			while (buttons.Count > 0)
			{
				NLAlertButton button = buttons[0];
				buttons.Remove(button);
				if (host != null && button.Site != null)
				{
					host.DestroyComponent(button);
				}
			}
			MyComponentChangeService.OnComponentChanged(Component, member, null, null);
		}

		#endregion
	}
}
