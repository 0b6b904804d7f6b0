/*
 * KBaseParentControlDesigner: the designer base of the library's controls that hold child controls
 * (NLGeoContainer, NLMessageBar, NLWizard and its pages). It is KBaseControlDesigner on a
 * ParentControlDesigner: MyQAMButton, the quick-access menu, is opened by the button drawn in the
 * top-right corner of the selected control or by the "Quick Access Menu" verb, and the subclasses
 * add their commands and style presets to it.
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
	/// The designer of a control that holds child controls, with a quick-access menu.
	/// </summary>
	public class KBaseParentControlDesigner : ParentControlDesigner
	{
		#region Fields

		private QuickAccessMenuButton PQAMButton;
		private DesignerVerbCollection PVerbs;

		#endregion

		#region Properties

		/// <summary>
		/// The quick-access menu of the control and the button that opens it. Created by Initialize.
		/// </summary>
		protected QuickAccessMenuButton MyQAMButton
		{
			get { return this.PQAMButton; }
		}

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
			this.PQAMButton = CreateQAMButton(component);
		}

		/// <summary>
		/// The quick-access menu of the component. Here the subclasses fill the Style submenu and
		/// apply the presets themselves.
		/// </summary>
		internal virtual QuickAccessMenuButton CreateQAMButton(IComponent component)
		{
			return new QuickAccessMenuButton(component, null);
		}

		/// <summary>
		/// Sets the defaults of a control just created from the toolbox. Where the design
		/// environment has no implementation of the base method (Mono), the control still gets the
		/// defaults the base would give: its site name as Text and the parent passed in defaultValues.
		/// </summary>
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			try
			{
				base.InitializeNewComponent(defaultValues);
			}
			catch (NotImplementedException)
			{
				KDesignerSupport.InitializeNewControl(this, defaultValues);
			}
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

		#region Quick access button

		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			base.OnPaintAdornments(pe);
			if (this.PQAMButton != null)
			{
				this.PQAMButton.Paint(pe.Graphics);
			}
		}

		/// <summary>
		/// True over the button (point in screen coordinates), so that a design environment that
		/// hands mouse input to the designer's glyphs lets the click through to the control, where
		/// WndProc opens the menu.
		/// </summary>
		protected override bool GetHitTest(Point point)
		{
			if (KDesignerSupport.HitTestScreenPoint(this.PQAMButton, this.Control, point))
			{
				return true;
			}
			return base.GetHitTest(point);
		}

		protected override void WndProc(ref Message m)
		{
			if (KDesignerSupport.HandleButtonMessage(this.PQAMButton, ref m))
			{
				return;
			}
			base.WndProc(ref m);
		}

		protected override void OnSetCursor()
		{
			if (KDesignerSupport.SetButtonCursor(this.PQAMButton, this.Control))
			{
				return;
			}
			base.OnSetCursor();
		}

		#endregion
	}
}
