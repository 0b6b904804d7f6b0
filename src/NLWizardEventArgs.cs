/*
 * Event data for wizard pages: the base class carries one page, and the change variant adds the
 * target page, the kind of change and a cancel flag.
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
	#region NLWizardEventArgs class.

	public class NLWizardEventArgs : EventArgs
	{
		protected NLWizardBasePage PPage;

		/// <summary>
		/// Leaves Page null.
		/// </summary>
		public NLWizardEventArgs()
		{
		}

		public NLWizardEventArgs(NLWizardBasePage page)
		{
			//
			PPage = page;
		}

		public NLWizardBasePage Page{get {return PPage;}}
	}

	#endregion


	#region NLWizardChangeEventArgs class.

	public class NLWizardChangeEventArgs : NLWizardEventArgs
	{
		protected bool PCancel;
		protected NLWizardBasePage PNewPage;
		/// <summary>
		/// The Next default is replaced by whatever the constructor receives.
		/// </summary>
		protected WizardPageChangeTypes PChangeType = WizardPageChangeTypes.Next;

		public NLWizardChangeEventArgs(NLWizardBasePage page, NLWizardBasePage newPage, WizardPageChangeTypes changeType, bool cancel)
		{
			//
			PPage = page;
			PNewPage = newPage;
			PChangeType = changeType;
			PCancel = cancel;
		}

		/// <summary>
		/// Cancel and NewPage can be changed after construction, whereas Page and ChangeType stay
		/// as constructed.
		/// </summary>
		public bool				Cancel 		{get {return PCancel;}set {PCancel = value;}}
		public NLWizardBasePage NewPage		{get {return PNewPage;}set {PNewPage = value;}}
		public WizardPageChangeTypes ChangeType{get{return PChangeType;}}
	}

	#endregion
}
