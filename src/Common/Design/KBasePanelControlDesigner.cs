/*
 * KBasePanelControlDesigner: the designer base of the library's panel controls (NLTreeView). It is
 * KBaseParentControlDesigner, with MyQAMButton, the quick-access menu opened by the button drawn on
 * the selected control or by the "Quick Access Menu" verb; in addition the menu fills its Style
 * submenu with the presets for which the subclass's GetItemStyleXML returns XML, and applies the
 * chosen one to the control as one undoable step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.Common.Design
{
	/// <summary>
	/// The designer of a panel control, with a quick-access menu whose Style presets come from GetItemStyleXML.
	/// </summary>
	public class KBasePanelControlDesigner : KBaseParentControlDesigner
	{
		#region Initialization

		/// <summary>
		/// The menu offers and applies the presets for which GetItemStyleXML returns XML.
		/// </summary>
		internal override QuickAccessMenuButton CreateQAMButton(IComponent component)
		{
			return new QuickAccessMenuButton(component, new StylePresetSource(this.GetItemStyleXML));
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

		#endregion
	}
}
