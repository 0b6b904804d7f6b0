/*
 * Event data that carries one step navigator item; the parameterless constructor leaves Item null,
 * while the other stores the given item, which Item then returns as is.
 */
#region Using directives.

using System;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
#endregion


namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLStepNavigatorEventArgs class.

	public class NLStepNavigatorEventArgs : EventArgs
	{
		protected NLStepNavigatorItem PItem;

		public NLStepNavigatorEventArgs()
		{
		}

		public NLStepNavigatorEventArgs(NLStepNavigatorItem item)
		{
			//
			PItem = item;
		}

		public NLStepNavigatorItem Item{get {return PItem;}}
	}

	#endregion
}
