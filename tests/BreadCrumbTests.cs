/*
 * Drives NLBreadCrumb through xUnit facts. UserCrumb feeds mouse events into the control's
 * protected handlers, and Crumb builds one four-level item tree on a 400x25 bar, so each fact can
 * select an item and check layout, hit-testing, menus, events and drawn pixels. Many asserted
 * numbers and colours depend on Crumb's fixed look, so changing that helper shifts expectations
 * across the file. The design-time facts site a bar on a DesignSurface, drive its quick-access
 * menu and item dialog through a scripted IUIService, and count component-change notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	public class BreadCrumbTests
	{
		#region Helpers

		/// <summary>The bar with the user's mouse: the protected handlers, as Windows would call them.</summary>
		private class UserCrumb : NLBreadCrumb
		{
			/// <summary>
			/// A move carries no button and zero clicks, so only the hover state follows the point.
			/// </summary>
			public void Move(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
			/// <summary>
			/// Moving first gives the control a hovered item under the point before the press, as a
			/// real pointer would.
			/// </summary>
			public void Down(Point p) { Move(p); OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
			/// <summary>
			/// No move here, so a release away from the pressed point (B5 releases at x 399) leaves
			/// hover where the press was.
			/// </summary>
			public void Up(Point p) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
			public void ClickAt(Point p) { Down(p); Up(p); }
		}

		/// <summary>Root > Computer > (C: > (Windows, Users), D:), Network; a 400x25 Classic bar on white.</summary>
		private static UserCrumb Crumb(out NLBreadCrumbItem computer, out NLBreadCrumbItem c, out NLBreadCrumbItem windows)
		{
			UserCrumb bar = new UserCrumb();
			bar.SetBounds(0, 0, 400, 25);
			// A fixed classic look and a white solid background give the pixel checks a known
			// colour wherever nothing else is drawn.
			bar.ItemVisualStyle = ControlVisualStyles.Classic;
			// Even with no border, items are still inset by one pixel on each side: the layout
			// fact finds the root at x 1 and 23 high in the 25-pixel bar.
			bar.BorderStyle.BorderType = BorderTypes.None;
			bar.ItemStyle.BackgroundStyle.PaintType = PaintTypes.Solid;
			bar.ItemStyle.BackgroundStyle.SolidColor = Color.White;
			bar.RootItem.Text = "Root";
			computer = new NLBreadCrumbItem("Computer");
			c = new NLBreadCrumbItem("C:");
			windows = new NLBreadCrumbItem("Windows");
			// Children are attached bottom-up, so selecting windows shows
			// Root/Computer/C:/Windows; C:'s menu lists Windows then Users, and Computer's menu
			// lists C: then D:.
			c.Items.AddRange(new NLBreadCrumbItem[] { windows, new NLBreadCrumbItem("Users") });
			computer.Items.AddRange(new NLBreadCrumbItem[] { c, new NLBreadCrumbItem("D:") });
			bar.RootItem.Items.AddRange(new NLBreadCrumbItem[] { computer, new NLBreadCrumbItem("Network") });
			return bar;
		}

		/// <summary>
		/// Four pixels inside the item's left edge, at y 12 near the middle of the 25-pixel bar,
		/// which lands on the label in left-to-right layout.
		/// </summary>
		private static Point Text(NLBreadCrumbItem item) { return new Point(item.Bounds.Left + 4, 12); }
		/// <summary>
		/// Six pixels in from the right edge falls in the arrow zone that items with children get.
		/// In right-to-left layout the zone is mirrored to the left edge, so the HitTest fact
		/// builds those points by hand.
		/// </summary>
		private static Point Arrow(NLBreadCrumbItem item) { return new Point(item.Bounds.Right - 6, 12); }

		/// <summary>
		/// Reads either tree nodes from the editor dialog or crumb items from the bar's path lists,
		/// joined with "/" (e.g. "Root/Computer"). An empty list gives an empty string.
		/// </summary>
		private static string Names(IEnumerable items)
		{
			List<string> names = new List<string>();
			foreach (object item in items)
				names.Add((item is NLTreeNode) ? ((NLTreeNode)item).Text : ((NLBreadCrumbItem)item).Text);
			return string.Join("/", names);
		}

		#endregion

		#region Jobs

		[Fact]
		public void B1_ThePathFromTheRootToTheSelectedItemIsShown_WithItsImageAtTheStart()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			windows.Image.Image = Square(Color.Red);
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				Assert.Equal("Root/Computer/C:/Windows", Names(bar.VisiblePathItems));
				// Without an image the root starts at x 1 (see the Layout fact). The selected
				// item's image pushes the whole path to x 29, and the image is drawn in that
				// leading strip, at x 15.
				Assert.Equal(29, bar.RootItem.Bounds.Left);
				using (Bitmap bitmap = Draw(bar))
					AssertColor(Color.Red, bitmap, 15, 12);

				// Right-to-left mirrors the layout: the strip moves to the right end, and the path
				// runs leftward, so each deeper crumb ends where its parent begins.
				bar.RightToLeft = RightToLeft.Yes;
				Assert.Equal(bar.Width - 29, bar.RootItem.Bounds.Right);
				Assert.True(windows.Bounds.Right == c.Bounds.Left);
				using (Bitmap bitmap = Draw(bar))
				{
					AssertColor(Color.Red, bitmap, bar.Width - 15, 12);
					// The left end is plain background again, which shows that the image moved
					// rather than being drawn twice.
					AssertColor(Color.White, bitmap, 15, 12);
				}
			}
		}

		[Fact]
		public void B2_ClickingACrumbGoesBackToIt()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				// Clicking the label of an ancestor selects it and drops the deeper crumbs from
				// the path.
				bar.ClickAt(Text(computer));
				Assert.Same(computer, bar.SelectedItem);
				Assert.Equal("Root/Computer", Names(bar.VisiblePathItems));
			}
		}

		[Fact]
		public void B3_AnArrowOpensAMenuOfTheChildren_PointingDown_AndChoosingOneSelectsIt()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			bar.ItemStyle.ArrowColor = Color.Blue;
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				// C: has children, so it has an arrow zone. The pixel 3 left and 2 up from the
				// arrow point is white while the menu is closed and arrow-coloured once it opens,
				// which is how the downward glyph is told apart.
				Point arrow = Arrow(c);
				using (Bitmap bitmap = Draw(bar))
					AssertColor(Color.White, bitmap, arrow.X - 3, arrow.Y - 2);

				bar.Down(arrow);
				bar.Up(arrow);
				Assert.True(bar.MenuDisplayed);
				// The menu lists C:'s two children. The one already on the path (Windows) is bold,
				// and opening the menu does not change the selection.
				Assert.Equal(2, bar.MyMenu.Items.Count);
				Assert.True(bar.MyMenu.Items[0].Font.Bold);
				Assert.False(bar.MyMenu.Items[1].Font.Bold);
				Assert.Same(windows, bar.SelectedItem);
				using (Bitmap bitmap = Draw(bar))
					AssertColor(Color.Blue, bitmap, arrow.X - 3, arrow.Y - 2);

				bar.MyMenu.Items[1].PerformClick();
				// Pumping the message queue lets the work started by the menu click finish before
				// selection and menu state are read.
				Application.DoEvents();
				Assert.Equal("Users", bar.SelectedItem.Text);
				Assert.False(bar.MenuDisplayed);
			}
		}

		[Fact]
		public void B4_CrumbsThatDoNotFitAreHidden_AndTheButtonListsThem_AlsoRightToLeftWithoutImage()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			// At 130 pixels the four crumbs do not fit, so the leading ones (Root, Computer) are
			// hidden and only C:/Windows stay visible.
			bar.Width = 130;
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				Assert.Equal("Root/Computer", Names(bar.HiddenPathItems));
				Assert.Equal("C:/Windows", Names(bar.VisiblePathItems));

				bar.RightToLeft = RightToLeft.Yes;
				Rectangle button = bar.Renderer.ArrowsRectangle;
				// In right-to-left layout the overflow button sits at the right end: x 115 to 129
				// in the 130-wide bar, 14 wide, with the same one-pixel inset as the items. The
				// first visible crumb ends at its left edge.
				Assert.Equal(new Rectangle(115, 1, 14, 23), button);
				Assert.Equal(button.Left, c.Bounds.Right);

				// Clicks the button's middle (x 122). Its menu lists the two hidden items, Root
				// first, and choosing Root shortens the path until nothing is hidden.
				bar.ClickAt(new Point(button.Left + 7, 12));
				Assert.Equal(2, bar.MyMenu.Items.Count);
				bar.MyMenu.Items[0].PerformClick();
				Assert.Same(bar.RootItem, bar.SelectedItem);
				Assert.Equal(0, bar.HiddenPathItems.Count);
			}
		}

		[Fact]
		public void B5_HoverAndPressLooksComeFromTheStateStyles_OrFromTheScheme()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			// Each state is given its own solid colour so the drawn pixel shows which state style
			// was used: yellow for hover, orange for pressed, pink for highlight.
			NLBreadCrumbItemStateStyles states = bar.ItemStyle.StateStyles;
			states.HoverStyle.BackgroundPaintType = PaintTypes.Solid;
			states.HoverStyle.BackgroundSolidColor = Color.Yellow;
			states.PressedStyle.BackgroundPaintType = PaintTypes.Solid;
			states.PressedStyle.BackgroundSolidColor = Color.Orange;
			states.HighlightStyle.BackgroundPaintType = PaintTypes.Solid;
			states.HighlightStyle.BackgroundSolidColor = Color.Pink;
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				// Two sample points on Computer, both at y 3: one near its left edge and one in
				// its arrow zone near the right edge.
				Point inside = new Point(computer.Bounds.Left + 2, 3);
				Point arrowZone = new Point(computer.Bounds.Right - 2, 3);

				// Hovering the label paints the whole item, arrow zone included, in the hover
				// colour.
				bar.Move(Text(computer));
				using (Bitmap bitmap = Draw(bar))
				{
					AssertColor(Color.Yellow, bitmap, inside.X, inside.Y);
					AssertColor(Color.Yellow, bitmap, arrowZone.X, arrowZone.Y);
				}
				// With the pointer on the arrow, the arrow zone keeps the hover colour and the
				// rest of the item takes the highlight colour.
				bar.Move(Arrow(computer));
				using (Bitmap bitmap = Draw(bar))
				{
					AssertColor(Color.Pink, bitmap, inside.X, inside.Y);
					AssertColor(Color.Yellow, bitmap, arrowZone.X, arrowZone.Y);
				}
				bar.Down(Text(computer));
				using (Bitmap bitmap = Draw(bar))
					AssertColor(Color.Orange, bitmap, inside.X, inside.Y);
				// The release happens at the far end of the 400-wide bar, away from the pressed
				// crumb.
				bar.Up(new Point(399, 12));

				// Under Office2007 no colours are asserted. The fact only requires that hovering
				// changes the pixel compared with the unhovered drawing.
				bar.ItemVisualStyle = ControlVisualStyles.Office2007;
				Color normal2007;
				using (Bitmap bitmap = Draw(bar))
					normal2007 = bitmap.GetPixel(inside.X, inside.Y);
				bar.Move(Text(computer));
				using (Bitmap bitmap = Draw(bar))
					Assert.NotEqual(normal2007.ToArgb(), bitmap.GetPixel(inside.X, inside.Y).ToArgb());

				bar.ItemVisualStyle = ControlVisualStyles.Office2003;
				Color hover2003;
				// This is read while the pointer still rests on Computer from the earlier Move.
				// The next assertion then changes both the scheme and the pointer position, and
				// requires only that the pixel differs.
				using (Bitmap bitmap = Draw(bar))
					hover2003 = bitmap.GetPixel(inside.X, inside.Y);
				bar.Office2003Scheme = Office2003Schemes.Silver;
				bar.Move(new Point(399, 12));
				using (Bitmap bitmap = Draw(bar))
					Assert.NotEqual(hover2003.ToArgb(), bitmap.GetPixel(inside.X, inside.Y).ToArgb());
			}
		}

		[Fact]
		public void B6_TheBeforeEventCanCancelAChange_TheAfterEventReportsIt()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			List<string> events = new List<string>();
			bool veto = true;
			// Changing receives the proposed item before it is applied; setting Cancel from veto
			// decides whether the change goes through.
			bar.SelectedItemChanging += delegate(object sender, NLBreadCrumbCancelEventArgs e) { events.Add("changing " + e.Item.Text); e.Cancel = veto; };
			bar.SelectedItemChanged += delegate(object sender, NLBreadCrumbEventArgs e) { events.Add("changed " + e.Item.Text + " " + bar.SelectedItem.Text); };
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				// The vetoed assignment leaves the root selected, and the path shows only Root.
				Assert.Same(bar.RootItem, bar.SelectedItem);
				Assert.Equal("Root", Names(bar.VisiblePathItems));

				veto = false;
				bar.SelectedItem = windows;
				// Both assignments raise Changing, but only the allowed one raises Changed. The
				// Changed handler already sees Windows in SelectedItem, so Changed runs after the
				// property holds the new item.
				Assert.Equal(new[] { "changing Windows", "changing Windows", "changed Windows Windows" }, events.ToArray());
			}
		}

		[Fact]
		public void B7_TextImageAndItemChangesRefreshThePath_RemovingAndClearingToo()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			List<string> changed = new List<string>();
			bar.SelectedItemChanged += delegate(object sender, NLBreadCrumbEventArgs e) { changed.Add(e.Item.Text); };
			using (Form form = Show(bar, 450, 100))
			{
				bar.SelectedItem = windows;
				int left = c.Bounds.Left;
				computer.Text = "My Computer";
				// Renaming an item on the path widens it and pushes every later crumb along.
				Assert.True(c.Bounds.Left > left);

				windows.Image.Image = Square(Color.Red);
				// An image added after the bar is shown relayouts the path, moving the root to 29
				// as in B1.
				Assert.Equal(29, bar.RootItem.Bounds.Left);

				int width = windows.Bounds.Width;
				windows.Items.Add(new NLBreadCrumbItem("System32"));
				// Windows had no children; its first child adds exactly one ArrowZoneWidth to its
				// width.
				Assert.Equal(width + NLBreadCrumb.ArrowZoneWidth, windows.Bounds.Width);

				// Captured while the root still has children, so its width includes an arrow zone.
				int rootWidth = bar.RootItem.Bounds.Width;
				// Removing the selected item moves the selection to its parent and raises Changed
				// for C:.
				c.Items.Remove(windows);
				Assert.Same(c, bar.SelectedItem);
				Assert.Equal("Root/My Computer/C:", Names(bar.VisiblePathItems));

				bar.RootItem.Items.Clear();
				Assert.Same(bar.RootItem, bar.SelectedItem);
				Assert.Equal("Root", Names(bar.VisiblePathItems));
				// Clearing the root's children selects the root and drops its arrow zone, so it
				// narrows by ArrowZoneWidth. The Changed log holds Windows from the first
				// selection, then C: and Root from the removals.
				Assert.Equal(rootWidth - NLBreadCrumb.ArrowZoneWidth, bar.RootItem.Bounds.Width);
				Assert.Equal(new[] { "Windows", "C:", "Root" }, changed.ToArray());
			}
		}

		[Fact]
		public void AnItemPutInByTheIndexerCanBeChosenFromItsParentsMenu()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			NLBreadCrumbItem e = new NLBreadCrumbItem("E:");
			// Replaces D: at index 1 through the indexer. The new item must still appear as the
			// second entry of Computer's menu and be selectable from there.
			computer.Items[1] = e;
			using (Form form = Show(bar, 450, 100))
			{
				// Selecting C: puts Computer on the path, so its arrow can be clicked.
				bar.SelectedItem = c;
				bar.ClickAt(Arrow(computer));
				bar.MyMenu.Items[1].PerformClick();
				Application.DoEvents();
				Assert.Same(e, bar.SelectedItem);
				Assert.Equal("Root/Computer/E:", Names(bar.VisiblePathItems));
			}
		}

		#endregion

		#region Rules

		[Fact]
		public void Layout_ItemsAreTextWideAndFollowEachOther_TheLeadingOnesHideWhenTheyDoNotFit_TheSelectedOneNever()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			// No form is shown here, so these bounds come from layout alone. Crumbs sit edge to
			// edge, starting at x 1 and 1 to 23 high.
			bar.SelectedItem = windows;
			Assert.Equal(1, bar.RootItem.Bounds.Left);
			Assert.Equal(bar.RootItem.Bounds.Right, computer.Bounds.Left);
			Assert.Equal(computer.Bounds.Right, c.Bounds.Left);
			Assert.Equal(c.Bounds.Right, windows.Bounds.Left);
			Assert.Equal(new Rectangle(1, 1, bar.RootItem.Bounds.Width, 23), bar.RootItem.Bounds);

			// The path plus the one-pixel inset on each side. At this width nothing is hidden, and
			// one pixel less hides Root; the overflow button then ends exactly where Computer
			// begins.
			int all = windows.Bounds.Right + 2;
			bar.Width = all;
			Assert.Equal(0, bar.HiddenPathItems.Count);
			bar.Width = all - 1;
			Assert.Equal("Root", Names(bar.HiddenPathItems));
			Assert.Equal(bar.Renderer.ArrowsRectangle.Right, computer.Bounds.Left);

			// At 30 pixels only the selected item is shown, even though it is wider than that, and
			// the other three are hidden.
			bar.Width = 30;
			Assert.Equal("Windows", Names(bar.VisiblePathItems));
			Assert.Equal(3, bar.HiddenPathItems.Count);
		}

		[Fact]
		public void HitTest_TellsTheCrumbFromItsArrow_OnTheMirroredSideWithRightToLeft()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			bar.SelectedItem = windows;
			bool onArrow;
			Assert.Same(c, bar.HitTest(Text(c), out onArrow));
			Assert.False(onArrow);
			Assert.Same(c, bar.HitTest(Arrow(c), out onArrow));
			Assert.True(onArrow);
			// Windows has no children and so no arrow zone; a point near its right edge still
			// counts as the crumb itself.
			Assert.Same(windows, bar.HitTest(new Point(windows.Bounds.Right - 2, 12), out onArrow));
			Assert.False(onArrow);
			// A point past the last crumb hits nothing and returns null.
			Assert.Null(bar.HitTest(new Point(windows.Bounds.Right + 5, 12), out onArrow));

			bar.RightToLeft = RightToLeft.Yes;
			// In right-to-left layout the arrow zone is on the item's left edge and the label on
			// its right.
			Assert.Same(c, bar.HitTest(new Point(c.Bounds.Left + 3, 12), out onArrow));
			Assert.True(onArrow);
			Assert.Same(c, bar.HitTest(new Point(c.Bounds.Right - 3, 12), out onArrow));
			Assert.False(onArrow);
		}

		[Fact]
		public void Cancel_AVetoedClickLeavesThePathAsItWas()
		{
			NLBreadCrumbItem computer, c, windows;
			UserCrumb bar = Crumb(out computer, out c, out windows);
			bar.SelectedItem = windows;
			// Every change is vetoed from here on. The click must then leave the selection, the
			// path and the item bounds unchanged.
			bar.SelectedItemChanging += delegate(object sender, NLBreadCrumbCancelEventArgs e) { e.Cancel = true; };
			Rectangle bounds = windows.Bounds;
			bar.ClickAt(Text(computer));
			Assert.Same(windows, bar.SelectedItem);
			Assert.Equal("Root/Computer/C:/Windows", Names(bar.VisiblePathItems));
			Assert.Equal(bounds, windows.Bounds);
			// Assigning an item that is not in the bar's tree throws ArgumentException.
			Assert.Throws<ArgumentException>(() => bar.SelectedItem = new NLBreadCrumbItem("Elsewhere"));
		}

		#endregion

		#region Design time

		/// <summary>The design environment's dialog service: the "user" works the dialog, then closes it.</summary>
		private class UserUI : IUIService
		{
			/// <summary>
			/// ShowDialog calls this to script the dialog and take its result. It must be set
			/// before any dialog opens.
			/// </summary>
			public Func<Form, DialogResult> User;
			public IDictionary Styles { get { return new Hashtable(); } }
			public bool CanShowComponentEditor(object component) { return false; }
			public IWin32Window GetDialogOwnerWindow() { return null; }
			public void SetUIDirty() { }
			public bool ShowComponentEditor(object component, IWin32Window parent) { return false; }
			/// <summary>
			/// Replaces the modal loop: the form is shown modelessly, pumped once so it lays out,
			/// worked by User on the same thread, then closed. The scripted result is returned.
			/// </summary>
			public DialogResult ShowDialog(Form form)
			{
				form.Show();
				Application.DoEvents();
				DialogResult result = User(form);
				form.Close();
				return result;
			}
			public void ShowError(string message) { }
			public void ShowError(Exception ex) { }
			public void ShowError(Exception ex, string message) { }
			public void ShowMessage(string message) { }
			public void ShowMessage(string message, string caption) { }
			public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons) { return DialogResult.OK; }
			public bool ShowToolWindow(Guid toolWindow) { return false; }
		}

		private static void EditItems(IDesignerHost host, NLBreadCrumb bar)
		{
			// Opens the bar's quick-access menu and chooses its edit-items entry. With UserUI
			// registered, the dialog that opens goes through ShowDialog above.
			Choose(QuickAccessMenu(host, bar, true), "MnEditItems");
		}

		/// <summary>Presses a button of the dialog; a confirmation box that opens is answered Yes.</summary>
		private static void Press(Form dialog, string button)
		{
			// A button may open a confirmation box whose modal loop would block PerformClick. This
			// Windows Forms timer ticks inside that loop's message pump, finds the box and answers
			// Yes.
			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate
			{
				// The open forms are copied into a list first, because clicking Yes closes a form
				// while they are being walked.
				foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
					if (open != dialog && open.Modal)
						foreach (Control control in open.Controls)
							if (control is Button && control.Text.Replace("&", "") == "Yes")
							{
								answer.Stop();
								((Button)control).PerformClick();
								return;
							}
			};
			answer.Start();
			Field<Button>(dialog, button).PerformClick();
			// Stopped here as well, for buttons that opened no confirmation box.
			answer.Stop();
			Application.DoEvents();
		}

		private static NLBreadCrumbItem Selected(Form dialog)
		{
			// Each tree node's Tag holds the crumb item it edits.
			return (NLBreadCrumbItem)Field<NLTreeView>(dialog, "MyNLTreeView").SelectedNode.Tag;
		}

		/// <summary>Types a new Text for the selected item into the dialog's property grid.</summary>
		private static void Rename(Form dialog, string text)
		{
			PropertyGrid grid = Field<PropertyGrid>(dialog, "PGrid");
			Assert.Same(Selected(dialog), grid.SelectedObject);
			// Sets Text through its property descriptor, as the grid would.
			TypeDescriptor.GetProperties(grid.SelectedObject)["Text"].SetValue(grid.SelectedObject, text);
			// The grid's protected OnPropertyValueChanged is then invoked by reflection, so the
			// dialog's handlers react as they would after a typed edit.
			typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(grid.SelectedGridItem, null) });
		}

		[Fact]
		public void B8_DroppedBarGetsItsDefaults_EditItemsWritesTheTreeBackInOneChange_OrNothingOnCancel()
		{
			UserUI ui = new UserUI();
			ServiceContainer services = new ServiceContainer();
			// The design surface looks up IUIService from this container, so the item dialog is
			// routed to UserUI.
			services.AddService(typeof(IUIService), ui);
			using (DesignSurface surface = new DesignSurface(services, typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				// Dropping the bar gives it its designer defaults: Root text, edge radius 7,
				// anti-aliased border and an inverted-bitmap item background.
				NLBreadCrumb bar = Drop(host, new NLBreadCrumb(), host.RootComponent);
				Assert.Same(host.RootComponent, bar.Parent);
				Assert.Equal("Root", bar.RootItem.Text);
				Assert.Equal(7, bar.BorderStyle.EdgeRadius);
				Assert.Equal(SmoothingModes.AntiAlias, bar.BorderStyle.SmoothingMode);
				Assert.Equal(PaintTypes.BitmapInverted, bar.ItemStyle.BackgroundStyle.PaintType);

				NLBreadCrumbItem a = new NLBreadCrumbItem("A");
				a.Items.Add(new NLBreadCrumbItem("A1"));
				bar.RootItem.Items.Add(a);
				// The Tag is set outside the dialog; it must survive the OK write-back, which
				// shows that the write-back does not replace the root's own properties.
				bar.RootItem.Tag = "kept";
				int changes = 0;
				((IComponentChangeService)host.GetService(typeof(IComponentChangeService))).ComponentChanged += delegate { changes++; };

				ui.User = delegate(Form dialog)
				{
					// With the root node selected, Remove is disabled. The script then adds and
					// renames a child, renames A, and cancels.
					Assert.False(Field<Button>(dialog, "BtnRemoveItem").Enabled);
					Press(dialog, "BtnAddChildItem");
					Rename(dialog, "B");
					Field<NLTreeView>(dialog, "MyNLTreeView").SelectedNode = Field<NLTreeView>(dialog, "MyNLTreeView").Nodes[0].Nodes[0];
					Rename(dialog, "renamed");
					return DialogResult.Cancel;
				};
				EditItems(host, bar);
				Assert.Contains(bar, host.Container.Components.Cast<IComponent>());
				// After Cancel the tree is unchanged and no change notification was raised.
				Assert.Equal("A", Names(bar.RootItem.Items));
				Assert.Equal(0, changes);

				ui.User = delegate(Form dialog)
				{
					NLTreeView tree = Field<NLTreeView>(dialog, "MyNLTreeView");
					// Tree node 0 is the root, so this selects A. The added child becomes A2,
					// after A1.
					tree.SelectedNode = tree.Nodes[0].Nodes[0];
					Press(dialog, "BtnAddChildItem");
					Rename(dialog, "A2");
					Press(dialog, "BtnMovePrevious");
					// MovePrevious puts A2 before A1, and MoveNext puts it back. MoveRight nests
					// A2 under A1, four levels down, and MoveLeft lifts it out again.
					Assert.Equal("A2/A1", Names(Field<NLTreeView>(dialog, "MyNLTreeView").Nodes[0].Nodes[0].Nodes));
					Press(dialog, "BtnMoveNext");
					Press(dialog, "BtnMoveRight");
					Assert.Equal("A2", tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Text);
					Press(dialog, "BtnMoveLeft");
					tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
					// The node selected here is A's first child, A1. Press answers Yes to any
					// confirmation box, so only A2 remains under A.
					Press(dialog, "BtnRemoveItem");
					return DialogResult.OK;
				};
				EditItems(host, bar);
				Assert.Equal("A", Names(bar.RootItem.Items));
				Assert.Equal("A2", Names(bar.RootItem.Items[0].Items));
				Assert.Equal("kept", bar.RootItem.Tag);
				// All of the dialog's edits reach the bar as exactly one ComponentChanged
				// notification.
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void TheThirteenDesignerPresetsRestyleTheBar()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLBreadCrumb bar = Drop(host, new NLBreadCrumb(), host.RootComponent);
				ToolStripMenuItem style = (ToolStripMenuItem)QuickAccessMenu(host, bar, true).Items["MnStyle"];
				List<string> applied = new List<string>();
				// The Office2007 submenu holds six presets. Each entry records the visual style
				// and Office2007 scheme it leaves on the bar.
				foreach (ToolStripItem item in ((ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"]).DropDownItems)
				{
					item.PerformClick();
					applied.Add(bar.ItemVisualStyle + " " + bar.ItemOffice2007Scheme);
				}
				// The seven other presets record the style and the item border colour as hex ARGB.
				// The System preset's border follows the system ControlDark colour, so that
				// expectation is built at run time.
				foreach (string name in new[] { "System", "Office2003", "CoolBlue", "SoftXP", "BurningRed", "IceBlue", "LiveGreen" })
				{
					style.DropDownItems["Mn" + name + "Style"].PerformClick();
					applied.Add(name + " " + bar.ItemVisualStyle + " " + bar.ItemStyle.BorderColor.ToArgb().ToString("X"));
				}
				Assert.Equal(new[] { "Office2007 ModernBlue", "Office2007 Blue", "Office2007 Common", "Office2007 Common",
					"Office2007 Black", "Office2007 Black", "System Classic " + SystemColors.ControlDark.ToArgb().ToString("X"),
					"Office2003 Office2003 FF808080", "CoolBlue Classic FF3B619C",
					"SoftXP Classic FFACA899", "BurningRed Classic FF991C0A", "IceBlue Classic FF78AED4", "LiveGreen Classic FF468832" }, applied);
			}
		}

		[Fact]
		public void AnOfficePresetAfterAColourPresetLooksAsOnAFreshBar()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLBreadCrumb fresh = Drop(host, new NLBreadCrumb(), host.RootComponent), green = Drop(host, new NLBreadCrumb(), host.RootComponent);
				// Names starting with Office2007 are looked up in that submenu; all other presets,
				// Office2003 included, are looked up in the Style menu itself.
				Action<NLBreadCrumb, string> choose = delegate(NLBreadCrumb bar, string preset)
				{
					ToolStripMenuItem style = (ToolStripMenuItem)QuickAccessMenu(host, bar, true).Items["MnStyle"];
					(preset.StartsWith("Office2007") ? ((ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"]).DropDownItems : style.DropDownItems)["Mn" + preset + "Style"].PerformClick();
				};
				foreach (NLBreadCrumb bar in new[] { fresh, green })
					bar.RootItem.Items.Add(new NLBreadCrumbItem("A"));
				foreach (string preset in Presets.Where(p => p.StartsWith("Office")))
				{
					// Before each Office preset the green bar gets LiveGreen again. The
					// pixel-by-pixel comparison then requires the Office preset to overwrite
					// everything the colour preset set.
					choose(green, "LiveGreen");
					choose(green, preset);
					choose(fresh, preset);
					using (Bitmap expected = Draw(fresh), actual = Draw(green))
						for (int x = 0; x < expected.Width; x++)
							for (int y = 0; y < expected.Height; y++)
								Assert.Equal(expected.GetPixel(x, y).ToArgb(), actual.GetPixel(x, y).ToArgb());
				}
			}
		}

		#endregion
	}
}
