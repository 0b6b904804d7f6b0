/*
 * KStyleManager: a component that keeps the list of the controls and components whose style it
 * manages. A class joins the list when its StyleManager property is set to the manager (its setter
 * calls IncludeClass) and leaves it when the property is changed or cleared (ExcludeClass). When
 * the manager is disposed it lets go of every class, so none keeps pointing at a dead manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Keeps the list of the classes whose style it manages.
	/// </summary>
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	public class KStyleManager : Component
	{
		#region Fields

		protected List<IStyleManager> PManagedClasses = new List<IStyleManager>();

		#endregion

		#region Constructors

		public KStyleManager()
		{
		}

		public KStyleManager(IContainer container)
			: this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a class to the managed list; a class already in it is not added twice.
		/// </summary>
		public void IncludeClass(IStyleManager styleClass)
		{
			if (!this.PManagedClasses.Contains(styleClass))
			{
				this.PManagedClasses.Add(styleClass);
			}
		}

		/// <summary>
		/// Removes a class from the managed list; a class not in it is ignored.
		/// </summary>
		public void ExcludeClass(IStyleManager styleClass)
		{
			this.PManagedClasses.Remove(styleClass);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clearing each class's StyleManager calls ExcludeClass, so work on a copy.
				foreach (IStyleManager StyleClass in this.PManagedClasses.ToArray())
				{
					if (StyleClass.StyleManager == this)
					{
						StyleClass.StyleManager = null;
					}
				}
				this.PManagedClasses.Clear();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
