/*
 * BaseEditorButtonDesigner: the designer base of the buttons drawn inside the library's controls
 * (NLAlertButton, NLMessageBarButton). Such a button is a component without a control of its own,
 * so nothing can be drawn on it: its quick-access menu is opened by the "Quick Access
 * Menu" verb, which the design environment lists in the component's context menu and under the
 * property grid. The menu fills its Style submenu with the presets for which the subclass's
 * GetItemStyleXML returns XML and applies the chosen one to the button as one undoable step; it
 * also loads and saves the button's style as an XML file.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common.Design
{
	/// <summary>
	/// The designer of an editor button, with a quick-access menu whose Style presets come from
	/// GetItemStyleXML.
	/// </summary>
	public class BaseEditorButtonDesigner : ComponentDesigner
	{
		#region Fields

		private QuickAccessMenuButton PQAMButton;
		private DesignerVerbCollection PVerbs;

		#endregion

		#region Properties

		/// <summary>
		/// The verbs of the designer: "Quick Access Menu", which opens the menu at the mouse.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (this.PVerbs == null)
				{
					this.PVerbs = KDesignerSupport.CreateVerbs(this.PQAMButton);
				}
				return this.PVerbs;
			}
		}

		#endregion

		#region Initialization

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			this.PQAMButton = new QuickAccessMenuButton(component, new StylePresetSource(this.GetItemStyleXML));
		}

		/// <summary>
		/// The XML of a style preset, by name: Office2007ModernBlue, Office2007ClassicBlue,
		/// Office2007ModernSilver, Office2007ClassicSilver, Office2007ModernBlack,
		/// Office2007ClassicBlack, Office2003, CoolBlue, SoftXP, BurningRed, IceBlue or LiveGreen. An
		/// empty string (the default) leaves the preset out of the Style submenu.
		/// </summary>
		protected virtual string GetItemStyleXML(string itemName)
		{
			return string.Empty;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.PQAMButton != null)
			{
				this.PQAMButton.Dispose();
				this.PQAMButton = null;
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
