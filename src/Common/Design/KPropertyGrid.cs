/*
 * KPropertyGrid: the property grid of the library's editor dialogs, which edits the copy of an item
 * or node that the dialog works on. The dialogs use only what PropertyGrid has (SelectedObject,
 * PropertyValueChanged, CommandsVisibleIfAvailable, and Site, which they set to the designed
 * control's site so that editors and converters reach the designer's services); the class gives
 * those dialogs one grid type and keeps the help pane, where the descriptions show, visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common.Design
{
	/// <summary>
	/// The property grid of the editor dialogs.
	/// </summary>
	[ToolboxItem(false)]
	public class KPropertyGrid : PropertyGrid
	{
		#region Constructor

		public KPropertyGrid()
		{
			this.HelpVisible = true;
		}

		#endregion
	}
}
