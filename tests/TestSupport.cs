/*
 * The helpers the test classes share (imported with "using static"): a control shown on a form and
 * drawn into a bitmap, the colour checks, the message pump, the user's clicks on a form run by
 * Application.Run, and the design-time user: a control
 * dropped on a DesignSurface, its designer's quick-access menu, a command chosen there and a modal
 * collection editor answered Add, then OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common.Design;
using Xunit;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	internal static class TestSupport
	{
		#region Run time

		/// <summary>Shows the control on a white form with the given client size.</summary>
		internal static Form Show(Control control, int width, int height)
		{
			Form form = new Form();
			form.BackColor = Color.White;
			form.ClientSize = new Size(width, height);
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			return form;
		}

		internal static Bitmap Draw(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		/// <summary>An image of one colour, size x size.</summary>
		internal static Bitmap Square(Color color, int size = 16)
		{
			Bitmap bitmap = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			return bitmap;
		}

		internal static void AssertColor(Color expected, Bitmap bitmap, int x, int y)
		{
			Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
		}

		internal static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>Pumps the messages until the condition holds or the time is up; returns the condition.</summary>
		internal static bool PumpUntil(Func<bool> condition, int milliseconds = 3000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
			return condition();
		}

		internal static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>The button of the dialog with this text (without its mnemonic), or null.</summary>
		internal static Button FindButton(Control parent, string text)
		{
			foreach (Control child in parent.Controls)
			{
				Button found = (child is Button && child.Text.Replace("&", "") == text) ? (Button)child : FindButton(child, text);
				if (found != null)
					return found;
			}
			return null;
		}

		#endregion

		#region The user under Application.Run

		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11.so.6")]
		private static extern int XFlush(IntPtr display);
		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

		private static IntPtr MyDisplay;

		/// <summary>The mouse pointer to the screen point, through the X server (XTEST), as the user moves it.</summary>
		internal static void MoveTo(Point screen)
		{
			if (MyDisplay == IntPtr.Zero)
				MyDisplay = XOpenDisplay(IntPtr.Zero);
			XTestFakeMotionEvent(MyDisplay, -1, screen.X, screen.Y, UIntPtr.Zero);
			XFlush(MyDisplay);
		}

		/// <summary>A click of the left mouse button at the screen point, through the X server, as the user's.</summary>
		internal static void Click(Point screen)
		{
			MoveTo(screen);
			XTestFakeButtonEvent(MyDisplay, 1, true, UIntPtr.Zero);
			XTestFakeButtonEvent(MyDisplay, 1, false, new UIntPtr(100));
			XFlush(MyDisplay);
		}

		/// <summary>
		/// Runs the form under Application.Run, as a program does (Mono's message loop, which DoEvents skips), takes
		/// the steps 300 ms apart, then closes the form. What the loop or a step throws is thrown here.
		/// </summary>
		internal static void Run(Form form, params Action[] steps)
		{
			Exception failure = null;
			int next = 0;
			Point mouse = Cursor.Position;
			using (Timer timer = new Timer { Interval = 300 })
			{
				timer.Tick += delegate
				{
					try
					{
						if (next < steps.Length)
							steps[next++]();
						else
						{
							timer.Stop();
							form.Close();
						}
					}
					catch (Exception e)
					{
						failure = e;
						timer.Stop();
						form.Close();
					}
				};
				form.Shown += delegate { timer.Start(); };
				// Mono's loop asks its keyboard capture for its Handle at each press: the drop-downs that earlier tests
				// closed with Close() and disposed, without a loop to let go of them, are let go of first.
				typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null, null);
				try
				{
					Application.Run(form);
				}
				finally
				{
					MoveTo(mouse);
				}
			}
			if (failure != null)
				throw new Exception("A step failed", failure);
		}

		#endregion

		#region Design time

		/// <summary>The 12 presets of the quick-access menus: the six Office 2007 ones (in their submenu) first.</summary>
		internal static readonly string[] Presets = { "Office2007ModernBlue", "Office2007ClassicBlue", "Office2007ModernSilver",
			"Office2007ClassicSilver", "Office2007ModernBlack", "Office2007ClassicBlack", "Office2003", "CoolBlue", "SoftXP",
			"BurningRed", "IceBlue", "LiveGreen" };

		/// <summary>
		/// Drops a control on the surface's form as the toolbox does: the host sites it, its designer is
		/// created, then InitializeNewComponent sets the defaults. The caller creates the control with new,
		/// inside the library's assembly like every control of these tests, so the licence check lets it
		/// through (the toolbox would create it by reflection, from outside).
		/// </summary>
		internal static T Drop<T>(IDesignerHost host, T control, IComponent parent) where T : Control
		{
			host.Container.Add(control);
			((IComponentInitializer)host.GetDesigner(control)).InitializeNewComponent(new Hashtable { { "Parent", parent } });
			return control;
		}

		/// <summary>The quick-access menu of a component's designer; if open, first opened (and closed) as the user opens it.</summary>
		internal static ContextMenuStrip QuickAccessMenu(IDesignerHost host, IComponent component, bool open = false)
		{
			object designer = host.GetDesigner(component);
			PropertyInfo property = designer.GetType().GetProperty("MyQAMButton", BindingFlags.NonPublic | BindingFlags.Instance);
			QuickAccessMenuButton button = (QuickAccessMenuButton)(property != null ? property.GetValue(designer, null)
				: typeof(BaseEditorButtonDesigner).GetField("PQAMButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(designer));
			if (open)
			{
				button.ShowMenu(Point.Empty);
				button.MyQAMMenu.Close();
			}
			return button.MyQAMMenu;
		}

		/// <summary>Chooses a top-level menu command, as a click on it raises its menu's ItemClicked.</summary>
		internal static void Choose(ToolStripItem item)
		{
			typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
		}

		internal static void Choose(ContextMenuStrip menu, string name)
		{
			Choose(menu.Items[name]);
		}

		/// <summary>Opens a modal collection editor through the action and there clicks Add, then OK; returns the editor's title.</summary>
		internal static string AddOneInTheEditor(Action open)
		{
			string title = null;
			EventHandler idle = null;
			idle = delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal)
					{
						Application.Idle -= idle;
						title = form.Text;
						FindButton(form, "Add").PerformClick();
						FindButton(form, "OK").PerformClick();
						return;
					}
				}
			};
			Application.Idle += idle;
			open();
			return title;
		}

		/// <summary>Chooses a menu command that opens a collection editor, and there clicks Add, then OK.</summary>
		internal static string AddOneInTheEditor(ContextMenuStrip menu, string name)
		{
			return AddOneInTheEditor(() => Choose(menu, name));
		}

		#endregion
	}
}
