/*
 * KBaseControlDesigner: the designer base of the library's controls that hold no child controls
 * (NLBreadCrumb, NLStepNavigator). It gives its subclasses MyQAMButton, the quick-access menu,
 * whose button is drawn in the top-right corner of the selected control and opens the menu on a
 * left click; the "Quick Access Menu" verb opens it too (for hosts that route no mouse messages to
 * designers). The subclasses add their commands and style presets to the menu and handle its
 * MenuItemClicked event. The shared work of the three control designer bases is in
 * KDesignerSupport at the end of this file.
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
	/// The designer of a control without child controls, with a quick-access menu.
	/// </summary>
	public class KBaseControlDesigner : ControlDesigner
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
			// The subclasses fill the Style submenu and apply the presets themselves.
			this.PQAMButton = new QuickAccessMenuButton(component, null);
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

	/// <summary>
	/// The work shared by the designer bases.
	/// </summary>
	internal static class KDesignerSupport
	{
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;

		/// <summary>
		/// The "Quick Access Menu" verb, which opens the menu at the mouse position.
		/// </summary>
		internal static DesignerVerbCollection CreateVerbs(QuickAccessMenuButton button)
		{
			DesignerVerbCollection MyVerbs = new DesignerVerbCollection();
			if (button != null)
			{
				MyVerbs.Add(new DesignerVerb("Quick Access Menu...", delegate(object sender, EventArgs e)
				{
					button.ShowMenu(Cursor.Position);
				}));
			}
			return MyVerbs;
		}

		/// <summary>
		/// Opens the menu for a left click on the button. Returns true when the message was a click
		/// on the button (it must then not reach the base designer, which would start a drag).
		/// </summary>
		internal static bool HandleButtonMessage(QuickAccessMenuButton button, ref Message m)
		{
			if (button == null || !button.Visible)
			{
				return false;
			}
			if (m.Msg != WM_LBUTTONDOWN && m.Msg != WM_LBUTTONDBLCLK)
			{
				return false;
			}
			long MyParam = m.LParam.ToInt64();
			Point MyPoint = new Point((short)(MyParam & 0xFFFF), (short)((MyParam >> 16) & 0xFFFF));
			if (!button.HitTest(MyPoint))
			{
				return false;
			}
			// A click soon after another one (the click that selected the control) may come as a
			// double click: it opens the menu too.
			button.OnMouseDown(MyPoint);
			return true;
		}

		/// <summary>
		/// True when a point in screen coordinates is on the visible button.
		/// </summary>
		internal static bool HitTestScreenPoint(QuickAccessMenuButton button, Control control, Point point)
		{
			if (button == null || control == null || !control.IsHandleCreated || !button.Visible)
			{
				return false;
			}
			return button.HitTest(control.PointToClient(point));
		}

		/// <summary>
		/// Shows the hand cursor over the button. Returns true when it did.
		/// </summary>
		internal static bool SetButtonCursor(QuickAccessMenuButton button, Control control)
		{
			if (button == null || control == null || !control.IsHandleCreated)
			{
				return false;
			}
			if (!button.HitTest(control.PointToClient(Control.MousePosition)))
			{
				return false;
			}
			Cursor.Current = Cursors.Hand;
			return true;
		}

		/// <summary>
		/// The defaults ControlDesigner.InitializeNewComponent gives a new control, for design
		/// environments that do not implement it: the site name as Text (OnSetComponentDefaults) and
		/// the parent control named by defaultValues["Parent"].
		/// </summary>
		internal static void InitializeNewControl(ControlDesigner designer, IDictionary defaultValues)
		{
			designer.OnSetComponentDefaults();

			if (defaultValues == null)
			{
				return;
			}
			IComponent MyParent = defaultValues["Parent"] as IComponent;
			Control MyControl = designer.Control;
			if (MyParent == null || MyControl == null || MyControl.Parent != null || MyControl.Site == null)
			{
				return;
			}
			IDesignerHost MyHost = (IDesignerHost)MyControl.Site.GetService(typeof(IDesignerHost));
			ParentControlDesigner MyParentDesigner = (MyHost != null) ? MyHost.GetDesigner(MyParent) as ParentControlDesigner : null;
			if (MyParentDesigner != null && MyParentDesigner.CanParent(MyControl))
			{
				PropertyDescriptor MyParentProperty = TypeDescriptor.GetProperties(MyControl)["Parent"];
				if (MyParentProperty != null)
				{
					MyParentProperty.SetValue(MyControl, MyParentDesigner.Control);
				}
			}
		}
	}
}
