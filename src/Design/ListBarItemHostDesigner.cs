/*
 * Supplies design-time behaviour for a ListBarItemHost. Initialize caches the designer host,
 * component change service and selection service, plus the component typed as ListBarItemHost, and
 * exposes some of these through internal properties. SelectionRules and PreFilterProperties
 * together keep designer users from moving, resizing or restyling the host by hand.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	using System.Collections;
	using System.Design;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Windows.Forms.Design;
	

	internal class ListBarItemHostDesigner : ParentControlDesigner
	{
		private System.ComponentModel.Design.IDesignerHost PDesignerHost;
		private System.ComponentModel.Design.IComponentChangeService PChangeService;
		private ListBarItemHost PListBarItemHost;
        private System.ComponentModel.Design.ISelectionService PService;

		
		internal System.ComponentModel.Design.IDesignerHost DesignerHost
		{
			get { return PDesignerHost; }
		}
		
		internal ListBarItemHost ListBarItemHost
		{
			get 
			{
				return PListBarItemHost;
			}
		}


		internal System.ComponentModel.Design.IComponentChangeService ChangeService
		{
			get { return PChangeService; }
		}

        /// <summary>
        /// Visible without Moveable or Sizeable means the designer draws a selection frame but
        /// offers no grips and no dragging.
        /// </summary>
        public override SelectionRules SelectionRules {
            get { return (SelectionRules.Visible | SelectionRules.Locked); }
        }

		/// <summary>
		/// Initializes the designer with the given component.
		/// </summary>
		/// <param name="component">The IComponent to associate the designer with.</param>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			// GetService resolves through the component that the base call attaches, so the base
			// call has to run first.
			base.Initialize (component);
			PDesignerHost = (System.ComponentModel.Design.IDesignerHost)GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			PChangeService = (System.ComponentModel.Design.IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
            PService = (System.ComponentModel.Design.ISelectionService)GetService(typeof(System.ComponentModel.Design.ISelectionService));
			// The as cast yields null when the component is not a ListBarItemHost, so the
			// ListBarItemHost property can return null.
			PListBarItemHost = component as ListBarItemHost;

		}

		#region Overrides

		public ListBarItemHostDesigner()
		{
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent (defaultValues);
		}
		
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties (properties);
			// Removing these entries hides them only from the property grid; the properties still
			// exist on the control. Size and Location are dropped along with the rest, which
			// matches the Locked selection rules.
			properties.Remove("BackColor");
			properties.Remove("BackgroundImage");
			properties.Remove("ForeColor");
			properties.Remove("Font");
			properties.Remove("Dock");
			properties.Remove("Anchor");
			properties.Remove("Enabled");
			properties.Remove("TabIndex");
			properties.Remove("TabStop");
			properties.Remove("ImeMode");
			properties.Remove("Size");
			properties.Remove("Location");
		}
		
		

		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			base.OnPaintAdornments (pe);
			
		}

		#endregion
        

		
		
	}
}
