/*
 * Exercises a tree control without user input. The helpers build a tree on a shown form, reach its
 * inner node area through reflection, and call its protected mouse, key, paint and drag handlers
 * directly. Each test then checks the outcome through node texts, laid-out rows, logs of raised
 * events and counts of pixels in rendered bitmaps. Texts reads the node model and Rows reads the
 * visible rows, so a test can tell a change to the collections apart from a change in layout. Each
 * test builds its own tree and form, and the design-time test steps through modal dialogs from an
 * idle handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	public class TreeViewTests
	{
		#region Helpers

		/// <summary>
		/// Matches non-public instance members only: the protected On* handlers, the private field
		/// PInner and the editor's private button fields. A static member would not be found with
		/// these flags.
		/// </summary>
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>Calls a protected On* handler of a control, as Windows would.</summary>
		private static void Call(Control control, string handler, object args)
		{
			// The handler is looked up on Control, and invoking a virtual method through
			// reflection still runs the override of the control's actual type. A misspelt handler
			// name makes GetMethod return null, so the call fails.
			typeof(Control).GetMethod(handler, Hidden).Invoke(control, new object[] { args });
		}

		/// <summary>The node area of a tree.</summary>
		private static InnerTreeView Inner(NLTreeView tree)
		{
			// The field is looked up on NLTreeView itself, so the instance passed in must be of
			// that type for GetValue to work.
			return (InnerTreeView)typeof(NLTreeView).GetField("PInner", Hidden).GetValue(tree);
		}

		/// <summary>A 200x200 tree on a shown form, without header, footer or border: the node area is the whole control.</summary>
		private static NLTreeView Tree()
		{
			NLTreeView tree = new NLTreeView();
			// With no border the inner node area starts at the control's origin, which the header
			// test relies on for its expected bounds.
			tree.SetBounds(0, 0, 200, 200);
			tree.ContainerStyle.BorderStyle.BorderType = BorderTypes.None;
			// A solid white background keeps the backdrop of rendered bitmaps from matching the
			// blue, red, lime, yellow or magenta the tests count.
			tree.ContainerStyle.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			tree.ContainerStyle.BackgroundStyle.SolidColor = Color.White;
			// The 300x300 form is larger than the tree, so the tree is not clipped by its parent.
			Form form = new Form();
			form.ClientSize = new Size(300, 300);
			form.Controls.Add(tree);
			// Showing the form and pumping messages gives the controls their handles and processes
			// pending messages before a test reads any bounds.
			form.Show();
			Application.DoEvents();
			return tree;
		}

		/// <summary>A tree holding A (A1, A2 (A21)), B and C, with A expanded.</summary>
		private static NLTreeView Sample()
		{
			NLTreeView tree = Tree();
			// A2 gets its child before A is added to the tree, and A is expanded only after it is
			// inside it. A2 stays collapsed, so the visible rows are A A1 A2 B C.
			NLTreeNode a = new NLTreeNode("A");
			NLTreeNode a2 = new NLTreeNode("A2");
			a2.Nodes.Add("A21");
			a.Nodes.AddRange(new NLTreeNode[] { new NLTreeNode("A1"), a2 });
			tree.Nodes.Add(a);
			tree.Nodes.AddRange(new string[] { "B", "C" });
			a.Expand();
			return tree;
		}

		/// <summary>The centre of a part of a node, in the node area's control coordinates.</summary>
		private static Point At(NLTreeView tree, Rectangle part)
		{
			// Node part rectangles are in scrolled content coordinates, so the scroll offsets are
			// subtracted. For example, a label at (40, 20, 30, 16) with a vertical offset of 10
			// gives the point (55, 18).
			return new Point(part.X + part.Width / 2 - Inner(tree).HorizontalValue, part.Y + part.Height / 2 - Inner(tree).VerticalValue);
		}

		private static MouseEventArgs Mouse(MouseButtons button, Point p)
		{
			// A pressed button is reported as one click, and MouseButtons.None as zero clicks, as
			// for a plain mouse move.
			return new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, p.X, p.Y, 0);
		}

		/// <summary>A full click: press, release, click.</summary>
		private static void Click(NLTreeView tree, Point p, MouseButtons button = MouseButtons.Left)
		{
			// All three handlers are fired in the order Windows uses, so a test does not depend on
			// which of them the tree acts on.
			Call(Inner(tree), "OnMouseDown", Mouse(button, p));
			Call(Inner(tree), "OnMouseUp", Mouse(button, p));
			Call(Inner(tree), "OnMouseClick", Mouse(button, p));
		}

		/// <summary>Paints a control into a bitmap through its own handlers (Mono's DrawToBitmap clips by the control's Bounds).</summary>
		private static Bitmap Render(Control control)
		{
			// Background and foreground are painted into the same Graphics, with the clip set to
			// the whole control.
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				PaintEventArgs e = new PaintEventArgs(g, new Rectangle(Point.Empty, control.Size));
				Call(control, "OnPaintBackground", e);
				Call(control, "OnPaint", e);
			}
			return bitmap;
		}

		/// <summary>The pixels of the area within the tolerance of the colour (the sum of the differences of R, G and B).</summary>
		private static int Count(Bitmap bitmap, Rectangle area, Color color, int tolerance = 0)
		{
			// The loops are clamped to the bitmap, so an area reaching past its edges only counts
			// the pixels inside. Alpha is ignored.
			int count = 0;
			for (int x = Math.Max(0, area.Left); x < Math.Min(bitmap.Width, area.Right); x++)
				for (int y = Math.Max(0, area.Top); y < Math.Min(bitmap.Height, area.Bottom); y++)
				{
					Color pixel = bitmap.GetPixel(x, y);
					// Example: pixel (250, 5, 0) against Red (255, 0, 0) differs by 5 + 5 + 0 =
					// 10, so it counts only when the tolerance is 10 or more. A count of 256 at
					// tolerance 0 means a 16 by 16 area matches exactly.
					if (Math.Abs(pixel.R - color.R) + Math.Abs(pixel.G - color.G) + Math.Abs(pixel.B - color.B) <= tolerance)
						count++;
				}
			return count;
		}

		private static Rectangle Visible(NLTreeView tree, Rectangle part)
		{
			// Converts a content rectangle to client coordinates, as At does for a point.
			// Rectangle is a struct, so the caller's copy is not moved.
			part.Offset(-Inner(tree).HorizontalValue, -Inner(tree).VerticalValue);
			return part;
		}

		private static List<string> Log(NLTreeView tree)
		{
			List<string> log = new List<string>();
			// Records the pre and post events in the order they fire. An add or remove that is
			// cancelled leaves an "adding" or "removing" entry with no matching "added" or
			// "removed".
			tree.NodeAdding += (s, e) => log.Add("adding " + e.Node.Text);
			tree.NodeAdded += (s, e) => log.Add("added " + e.Node.Text);
			tree.NodeRemoving += (s, e) => log.Add("removing " + e.Node.Text);
			tree.NodeRemoved += (s, e) => log.Add("removed " + e.Node.Text);
			return log;
		}

		private static string Texts(NLTreeNodeCollection nodes)
		{
			List<string> texts = new List<string>();
			foreach (NLTreeNode node in nodes)
				texts.Add(node.Nodes.Count > 0 ? node.Text + "(" + Texts(node.Nodes) + ")" : node.Text);
			return string.Join(" ", texts.ToArray());
		}

		private static string Rows(NLTreeView tree)
		{
			List<string> rows = new List<string>();
			// PRows holds only laid-out rows, so the children of collapsed nodes are missing:
			// Sample gives "A A1 A2 B C".
			foreach (InnerTreeView.Row row in Inner(tree).PRows)
				rows.Add(row.Node.Text);
			return string.Join(" ", rows.ToArray());
		}

		#endregion

		#region Jobs

		[Fact]
		public void T1_BuildATree_WithAddAddRangeInsertAndTheConstructors_AndAddingCanCancel()
		{
			NLTreeView tree = Tree();
			List<string> log = Log(tree);
			// Add(string) returns the new node, which is used below to add B1 under B.
			NLTreeNode b = tree.Nodes.Add("B");
			tree.Nodes.AddRange(new NLTreeNode[] { new NLTreeNode("C", CheckState.Checked), new NLTreeNode("D", (object)"key") });
			// Insert at 0 puts A ahead of the earlier nodes, although its events come after theirs
			// in the log.
			tree.Nodes.Insert(0, new NLTreeNode("A", new Bitmap(8, 8)));
			b.Nodes.Add(new NLTreeNode("B1", "k", new Bitmap(8, 8)));
			Assert.Equal("A B(B1) C D", Texts(tree.Nodes));
			Assert.Equal("adding B,added B,adding C,added C,adding D,added D,adding A,added A,adding B1,added B1", string.Join(",", log.ToArray()));
			Assert.True(tree.Nodes[2].Checked);
			Assert.Equal("key", tree.Nodes[3].Key);
			// B1 exists in the model but has no row, because B was never expanded.
			Assert.Equal("A B C D", Rows(tree));

			// Added after Log's handlers, this cancels only "X". Add then returns null and the
			// count stays at 4.
			tree.NodeAdding += (s, e) => e.Cancel = e.Node.Text == "X";
			Assert.Null(tree.Nodes.Add("X"));
			Assert.Equal(4, tree.Nodes.Count);
		}

		[Fact]
		public void T2_RemoveAndClear_WithTheirEvents_AndRemovingCanCancel()
		{
			NLTreeView tree = Sample();
			List<string> log = Log(tree);
			// The chained assignment both selects A1 and keeps a reference to it. Removing the
			// selected node clears SelectedNode.
			NLTreeNode a1 = tree.SelectedNode = tree.Nodes[0].Nodes[0];
			a1.Remove();
			// Once A1 is gone the top level is A B C, so index 2 is C.
			tree.Nodes.RemoveAt(2);
			Assert.Null(a1.ParentNode);
			Assert.Null(a1.TreeView);
			Assert.Equal("removing A1,removed A1,removing C,removed C", string.Join(",", log.ToArray()));
			Assert.Null(tree.SelectedNode);
			Assert.Equal("A A2 B", Rows(tree));

			// The cancelling handler keeps B in place.
			tree.NodeRemoving += (s, e) => e.Cancel = true;
			tree.Nodes[1].Remove();
			Assert.Equal("A(A2(A21)) B", Texts(tree.Nodes));

			// Clear empties the collection even though the cancelling NodeRemoving handler is
			// still attached.
			tree.Nodes.Clear();
			Assert.Equal(0, tree.Nodes.Count);
			Assert.Equal("", Rows(tree));
		}

		[Fact]
		public void T3_MoveNodes_UpDownTopBottomLeftRight()
		{
			NLTreeView tree = Sample();
			NLTreeNode b = tree.Nodes[1], c = tree.Nodes[2];
			// Trace: C up gives A C B. To the top gives C A B. To the bottom gives A B C. Moving
			// down from last place changes nothing.
			c.MoveUp();
			Assert.Equal("A(A1 A2(A21)) C B", Texts(tree.Nodes));
			c.MoveToTop();
			Assert.Equal("C A(A1 A2(A21)) B", Texts(tree.Nodes));
			c.MoveToBottom();
			c.MoveDown();
			Assert.Equal("A(A1 A2(A21)) B C", Texts(tree.Nodes));
			// MoveRight makes C the last child of its previous sibling B. MoveLeft puts it back
			// right after B at the top level, as the same object.
			c.MoveRight();
			Assert.Equal("A(A1 A2(A21)) B(C)", Texts(tree.Nodes));
			c.MoveLeft();
			Assert.Equal("A(A1 A2(A21)) B C", Texts(tree.Nodes));
			Assert.Same(c, tree.Nodes[2]);
			// B is collapsed, so C had no row while it sat under B, and it is back in the rows
			// after MoveLeft.
			Assert.Equal("A A1 A2 B C", Rows(tree));
		}

		[Fact]
		public void MoveEdgeCases_TheFirstDoesNotGoUpOrRight_TheLastNotDown_ATopLevelNodeNotLeft_AndACancelledRemovalKeepsTheNode()
		{
			NLTreeView tree = Sample();
			NLTreeNode a = tree.Nodes[0];
			// A is first and at the top level, so up, right (no previous sibling) and left all
			// leave it in place. C is last, so moving it down does nothing.
			a.MoveUp();
			a.MoveRight();
			a.MoveLeft();
			tree.Nodes[2].MoveDown();
			// A2 moves out of A and lands right after A at the top level, taking A21 with it.
			a.Nodes[1].MoveLeft();
			Assert.Equal("A(A1) A2(A21) B C", Texts(tree.Nodes));

			// With every removal cancelled, C (now at index 3) neither moves up nor moves under
			// A2: moves that need a removal leave the node where it is.
			tree.NodeRemoving += (s, e) => e.Cancel = true;
			tree.Nodes[3].MoveUp();
			tree.Nodes[3].MoveRight();
			Assert.Equal("A(A1) A2(A21) B C", Texts(tree.Nodes));
		}

		[Fact]
		public void T4_ExpandAndCollapse_ByPlusMinusAndByCode_CancellableEvents_VirtualNode_ExpandedImage()
		{
			NLTreeView tree = Sample();
			NLTreeNode a = tree.Nodes[0];
			List<string> log = new List<string>();
			tree.NodeCollapsing += (s, e) => log.Add("collapsing " + e.Node.Text);
			tree.NodeCollapsed += (s, e) => log.Add("collapsed " + e.Node.Text);
			tree.NodeExpanding += (s, e) => { log.Add("expanding " + e.Node.Text); e.Cancel = e.Node.Text == "B"; };
			tree.NodeExpanded += (s, e) => log.Add("expanded " + e.Node.Text);

			// A starts expanded, so the first click on its plus/minus collapses it and the second
			// expands it again. Each change raises its pre and post events.
			Click(tree, At(tree, a.PBoundsPlusMinus));
			Assert.False(a.Expanded);
			Assert.Equal("A B C", Rows(tree));
			Click(tree, At(tree, a.PBoundsPlusMinus));
			Assert.Equal("A A1 A2 B C", Rows(tree));
			Assert.Equal("collapsing A,collapsed A,expanding A,expanded A", string.Join(",", log.ToArray()));

			// ExpandAll also opens A2, so A21 gets a row. CollapseAll on the tree closes A2 as
			// well, not just the top-level nodes.
			a.ExpandAll();
			Assert.Equal("A A1 A2 A21 B C", Rows(tree));
			tree.CollapseAll();
			Assert.Equal("A B C", Rows(tree));
			Assert.False(a.Nodes[1].Expanded);

			NLTreeNode b = tree.Nodes[1];
			// A virtual node gets a plus/minus without children, while childless C gets none. The
			// expanding handler cancels B, so B stays collapsed.
			b.VirtualNode = true;
			Assert.False(b.PBoundsPlusMinus.IsEmpty);
			Assert.True(tree.Nodes[2].PBoundsPlusMinus.IsEmpty);
			b.Expand();
			Assert.False(b.Expanded);

			// A is collapsed after CollapseAll, so its Image (blue) is drawn. After Expand, the
			// same bounds show ExpandedImage (red).
			Bitmap closed = Square(Color.Blue), open = Square(Color.Red);
			a.Image = closed;
			a.ExpandedImage = open;
			Assert.Equal(256, Count(Render(Inner(tree)), Visible(tree, a.PImageBounds), Color.Blue));
			a.Expand();
			Assert.Equal(256, Count(Render(Inner(tree)), Visible(tree, a.PImageBounds), Color.Red));
		}

		[Fact]
		public void T5_ChecksAndRadios_ByClickAndByCode_ARadioUnchecksItsRadioSiblings_AndChildrenFollowTheirParent()
		{
			NLTreeView tree = Sample();
			tree.ShowChecks = true;
			NLTreeNode a = tree.Nodes[0], b = tree.Nodes[1], c = tree.Nodes[2];
			List<string> log = new List<string>();
			tree.NodeCheckStateChanging += (s, e) => { log.Add("changing " + e.Node.Text); e.Cancel = e.Node.Text == "C"; };
			tree.NodeCheckStateChanged += (s, e) => log.Add("changed " + e.Node.Text);

			// Clicking the check box toggles B: checked, then back to Unchecked.
			Click(tree, At(tree, b.PCheckBoxBounds));
			Assert.True(b.Checked);
			Click(tree, At(tree, b.PCheckBoxBounds));
			Assert.Equal(CheckState.Unchecked, b.CheckState);
			// Setting Checked in code raises NodeCheckStateChanging too. The handler cancels C, so
			// C stays unchecked and the log has no "changed C".
			c.Checked = true;
			Assert.False(c.Checked);
			Assert.Equal("changing B,changed B,changing B,changed B,changing C", string.Join(",", log.ToArray()));

			a.Nodes[0].CheckType = NLTreeNodeCheckTypes.RadioButton;
			a.Nodes[1].CheckType = NLTreeNodeCheckTypes.RadioButton;
			// Checking A2 unchecks its radio sibling A1. Clicking A2 a second time does not
			// uncheck a radio.
			Click(tree, At(tree, a.Nodes[0].PCheckBoxBounds));
			Click(tree, At(tree, a.Nodes[1].PCheckBoxBounds));
			Click(tree, At(tree, a.Nodes[1].PCheckBoxBounds));
			Assert.False(a.Nodes[0].Checked);
			Assert.True(a.Nodes[1].Checked);

			NLTreeView tree2 = Sample();
			tree2.ShowChecks = true;
			// A second tree checks the parent-child link. Checking A reaches every descendant,
			// including A21 under collapsed A2.
			tree2.CheckParentChildRelation = true;
			NLTreeNode a2 = tree2.Nodes[0];
			Click(tree2, At(tree2, a2.PCheckBoxBounds));
			Assert.Equal("Checked Checked Checked", a2.Nodes[0].CheckState + " " + a2.Nodes[1].CheckState + " " + a2.Nodes[1].Nodes[0].CheckState);
			// A1 was checked by the cascade, so this click unchecks it and leaves A with mixed
			// children, Indeterminate.
			Click(tree2, At(tree2, a2.Nodes[0].PCheckBoxBounds));
			Assert.Equal(CheckState.Indeterminate, a2.CheckState);
			Bitmap bitmap = Render(Inner(tree2));
			// Some ControlText pixels must be drawn inside A's check box for the Indeterminate
			// state.
			Assert.True(Count(bitmap, Visible(tree2, a2.PCheckBoxBounds), SystemColors.ControlText) > 4);
		}

		[Fact]
		public void TriStateRule_EachAncestorShowsTheStateOfAllItsOwnChildren()
		{
			NLTreeView tree = Sample();
			// ShowChecks is never set, so check states and their propagation are tested without
			// visible boxes.
			tree.CheckParentChildRelation = true;
			NLTreeNode a = tree.Nodes[0], a1 = a.Nodes[0], a2 = a.Nodes[1];
			a2.Nodes.Add("A22");
			NLTreeNode top = new NLTreeNode("Top");
			// After the insert and MoveRight, the shape is Top(A(A1 A2(A21 A22)) Other) B C.
			tree.Nodes.Insert(0, top);
			a.MoveRight();
			Assert.Same(top, a.ParentNode);
			top.Nodes.Add("Other");

			// Only A21 is checked, so A2, A and Top each have mixed children.
			a2.Nodes[0].Checked = true;
			Assert.Equal("Indeterminate Indeterminate Indeterminate", a2.CheckState + " " + a.CheckState + " " + top.CheckState);
			// A2 is now fully checked, but A1 is not, so A and Top stay Indeterminate.
			a2.Nodes[1].Checked = true;
			Assert.Equal("Checked Indeterminate Indeterminate", a2.CheckState + " " + a.CheckState + " " + top.CheckState);
			// A is now fully checked, but Top's child Other is not.
			a1.Checked = true;
			Assert.Equal("Checked Checked Indeterminate", a2.CheckState + " " + a.CheckState + " " + top.CheckState);
			top.Nodes[1].Checked = true;
			Assert.Equal(CheckState.Checked, top.CheckState);
			// Unchecking one leaf makes every ancestor Indeterminate again.
			a2.Nodes[0].Checked = false;
			Assert.Equal("Indeterminate Indeterminate Indeterminate", a2.CheckState + " " + a.CheckState + " " + top.CheckState);
			// Unchecking Top pushes Unchecked down to every descendant.
			top.Checked = false;
			Assert.Equal("Unchecked Unchecked Unchecked", a2.Nodes[1].CheckState + " " + a1.CheckState + " " + top.Nodes[1].CheckState);
		}

		[Fact]
		public void T6_SelectByClickAndByCode_NodeSelectionChanged_AndHotTrackingUnderTheMouse()
		{
			NLTreeView tree = Sample();
			tree.NodeStyle.SelectionStyle.SelectedStyle.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			tree.NodeStyle.SelectionStyle.SelectedStyle.BackgroundStyle.SolidColor = Color.Red;
			tree.NodeStyle.SelectionStyle.HotTrackStyle.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			tree.NodeStyle.SelectionStyle.HotTrackStyle.BackgroundStyle.SolidColor = Color.Lime;
			List<NLTreeNode> changes = new List<NLTreeNode>();
			tree.NodeSelectionChanged += (s, e) => changes.Add(e.Node);
			NLTreeNode b = tree.Nodes[1], c = tree.Nodes[2];

			// The click selects B and the assignment selects C. Each raises NodeSelectionChanged
			// with the newly selected node.
			Click(tree, At(tree, b.PLabelBounds));
			tree.SelectedNode = c;
			Assert.Equal(new[] { b, c }, changes.ToArray());
			Assert.True(Count(Render(Inner(tree)), Visible(tree, c.PSelectedBounds), Color.Red) > 20);

			// Hovering B makes it the EnterNode and paints it lime while C keeps its red
			// selection: the hot-track and selected styles apply to different nodes at once.
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.None, At(tree, b.PLabelBounds)));
			Assert.Same(b, Inner(tree).EnterNode);
			Bitmap bitmap = Render(Inner(tree));
			Assert.True(Count(bitmap, Visible(tree, b.PSelectedBounds), Color.Lime) > 20);
			Assert.True(Count(bitmap, Visible(tree, c.PSelectedBounds), Color.Red) > 20);
			// Leaving the area clears EnterNode.
			Call(Inner(tree), "OnMouseLeave", EventArgs.Empty);
			Assert.Null(Inner(tree).EnterNode);
		}

		[Fact]
		public void T7_EditALabel_EnterCommits_EscapeCancels_AndEditingCanCancel()
		{
			NLTreeView tree = Sample();
			NLTreeNode b = tree.Nodes[1];
			// AllowEdit is still false, so BeginEdit adds nothing to the inner view's three
			// existing child controls.
			b.BeginEdit();
			Assert.Equal(3, Inner(tree).Controls.Count);
			tree.AllowEdit = true;
			List<string> log = new List<string>();
			tree.NodeEditing += (s, e) => log.Add("editing " + e.Node.Text);
			tree.NodeEdited += (s, e) => log.Add("edited " + e.Node.Text);

			// With AllowEdit set, the editor is a fourth child TextBox placed at the label's
			// visible position.
			b.BeginEdit();
			TextBox box = (TextBox)Inner(tree).Controls[3];
			Assert.Equal(Visible(tree, b.PLabelBounds).Location, box.Location);
			box.Text = "Bee";
			// Return commits the box text to the node and removes the box.
			Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Assert.Equal("Bee", b.Text);
			Assert.Equal(3, Inner(tree).Controls.Count);

			// Escape discards "Wasp" and raises no NodeEdited. NodeEdited already sees the
			// committed text, hence "edited Bee".
			b.BeginEdit();
			((TextBox)Inner(tree).Controls[3]).Text = "Wasp";
			Call(Inner(tree).Controls[3], "OnKeyDown", new KeyEventArgs(Keys.Escape));
			Assert.Equal("Bee", b.Text);
			Assert.Equal("editing B,edited Bee,editing Bee", string.Join(",", log.ToArray()));

			// F2 on the selected node would begin an edit, but the new handler cancels
			// NodeEditing, so no editor is added.
			tree.NodeEditing += (s, e) => e.Cancel = true;
			tree.SelectedNode = b;
			Call(Inner(tree), "OnKeyDown", new KeyEventArgs(Keys.F2));
			Assert.Equal(3, Inner(tree).Controls.Count);
		}

		[Fact]
		public void T8_EnsureVisibleScrollsANodeIntoView_AndTheScrollBarsScrollATallTree()
		{
			NLTreeView tree = Tree();
			NLTreeNode parent = tree.Nodes.Add("Parent");
			// Forty long rows overflow the 200x200 tree both vertically and horizontally.
			for (int i = 0; i < 40; i++)
				parent.Nodes.Add("Child " + i + " with a long text that is wider than the tree");
			NLTreeNode last = parent.Nodes[39];
			// EnsureVisible expands the collapsed parent and scrolls until the last child's whole
			// row is inside the view, which is built here in content coordinates.
			last.EnsureVisible();
			InnerTreeView inner = Inner(tree);
			Assert.True(parent.Expanded);
			Assert.True(inner.VerticalValue > 0);
			Rectangle view = new Rectangle(inner.HorizontalValue, inner.VerticalValue, inner.ContainerRectangle.Width, inner.ContainerRectangle.Height);
			Assert.True(view.Top <= last.PBoundsNode.Top && last.PBoundsNode.Bottom <= view.Bottom);
			Assert.Same(last, inner.GetNodeAt(At(tree, last.PLabelBounds)));
			// A node cut by the top or the bottom edge scrolls fully into view too.
			NLTreeNode first = parent.Nodes[0], middle = parent.Nodes[20];
			// Cutting the top 2 pixels off the first row makes EnsureVisible scroll back to that
			// row's top.
			inner.VerticalValue = first.PBoundsNode.Top + 2;
			first.EnsureVisible();
			Assert.Equal(first.PBoundsNode.Top, inner.VerticalValue);
			// Puts the view's bottom 2 pixels below the middle row's top, so the row is cut off at
			// the bottom. EnsureVisible scrolls only enough to align the row's bottom with the
			// view's bottom. Example: top 400, bottom 420, height 180 gives 222 before and 240
			// after.
			inner.VerticalValue = middle.PBoundsNode.Top + 2 - inner.ContainerRectangle.Height;
			middle.EnsureVisible();
			Assert.Equal(middle.PBoundsNode.Bottom - inner.ContainerRectangle.Height, inner.VerticalValue);

			VScrollBar bar = null;
			// Takes the VScrollBar among the inner view's children. Setting its Value moves
			// VerticalValue, so the bar and the view share one scroll position.
			foreach (Control child in inner.Controls)
				if (child is VScrollBar) bar = (VScrollBar)child;
			Assert.True(bar.Visible);
			Assert.True(inner.HorizontalMaximum > inner.ContainerRectangle.Width);
			bar.Value = 0;
			Assert.Equal(0, inner.VerticalValue);
			Assert.Same(parent, inner.GetNodeAt(At(tree, parent.PLabelBounds)));
		}

		[Fact]
		public void T9_NodeAppearance_TextDescriptionImagesSignImagesLocalCheckStylesAndLines()
		{
			NLTreeView tree = Sample();
			NLTreeNode a = tree.Nodes[0], b = tree.Nodes[1], c = tree.Nodes[2];
			// By default the description sits to the right of the label and starts above the
			// label's bottom, on the same line.
			b.DescriptionText = "about B";
			Rectangle description = Inner(tree).GetDescriptionBounds(b);
			Assert.True(description.X > b.PLabelBounds.Right && description.Y < b.PLabelBounds.Bottom);
			// An untouched NodeStyle is not serialized by the designer.
			Assert.False(TypeDescriptor.GetProperties(tree)["NodeStyle"].ShouldSerializeValue(tree));
			tree.NodeStyle.DescriptionAlignment = NLTreeNodeDescriptionTextAlignment.Below;
			// The changed alignment alone keeps the node style in what the designer saves.
			Assert.True(TypeDescriptor.GetProperties(tree)["NodeStyle"].ShouldSerializeValue(tree));
			description = Inner(tree).GetDescriptionBounds(b);
			// With Below alignment, the description starts at the label's left edge, directly
			// under it, and the row grows to hold both texts.
			Assert.Equal(b.PLabelBounds.X, description.X);
			Assert.Equal(b.PLabelBounds.Bottom, description.Y);
			Assert.True(b.PBoundsNode.Height >= b.MyTextSize.Height + b.MyDescriptionTextSize.Height);

			ImageList images = new ImageList(), signs = new ImageList();
			foreach (Color color in new[] { Color.Blue, Color.Red })
			{
				Bitmap bitmap = Square(color);
				images.Images.Add(color.Name, bitmap);
				// The sign list gets its own clone of each bitmap, so the two lists hold separate
				// images under the same names.
				signs.Images.Add(color.Name, (Bitmap)bitmap.Clone());
			}
			tree.ImageList = images;
			tree.SignImageList = signs;
			// Index 1 is the second image added (red). C picks blue by key and a red sign image by
			// key.
			b.ImageIndex = 1;
			c.ImageKey = "Blue";
			c.SignImageKey = "Red";
			tree.ShowChecks = true;
			// The check style is set on A alone. B's box must show no yellow, so a node's own
			// style does not reach its siblings.
			a.CheckStyle.BackgroundPaintType = PaintTypes.SolidColor;
			a.CheckStyle.BackgroundSolidColor = Color.Yellow;
			tree.NodeStyle.PlusMinusStyle.BorderStyle.SolidColor = Color.Magenta;
			Bitmap shot = Render(Inner(tree));
			Assert.Equal(256, Count(shot, Visible(tree, b.PImageBounds), Color.Red));
			Assert.Equal(256, Count(shot, Visible(tree, c.PImageBounds), Color.Blue));
			Assert.Equal(256, Count(shot, Visible(tree, c.PBoundsSignImage), Color.Red));
			// The sign image is laid out between the node image and the label.
			Assert.True(c.PBoundsSignImage.X > c.PImageBounds.Right && c.PLabelBounds.X > c.PBoundsSignImage.Right);
			Assert.True(Count(shot, Visible(tree, a.PCheckBoxBounds), Color.Yellow) > 30);
			Assert.Equal(0, Count(shot, Visible(tree, b.PCheckBoxBounds), Color.Yellow));
			// The line from A down to B and C runs through A1's row in A's column.
			Rectangle column = new Rectangle(a.PBoundsPlusMinus.X, a.Nodes[0].PBoundsNode.Y, a.PBoundsPlusMinus.Width, a.Nodes[0].PBoundsNode.Height);
			Assert.True(Count(shot, Visible(tree, column), Color.Magenta) > 3);
			// The tolerance of 150 lets near-magenta pixels in the box count too.
			Assert.True(Count(shot, Visible(tree, a.PBoundsPlusMinus), Color.Magenta, 150) > 10);
		}

		[Fact]
		public void T10_ToolTipTextShowsWithShowToolTips_AndTheNodesContextMenuOpensOnRightClick()
		{
			NLTreeView tree = Sample();
			NLTreeNode b = tree.Nodes[1];
			b.ToolTipText = "This is B";
			// Hovering sets the tooltip from the node under the mouse. C has no ToolTipText, so
			// the tooltip becomes "".
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.None, At(tree, b.PLabelBounds)));
			Assert.Equal("This is B", Inner(tree).PToolTip.GetToolTip(Inner(tree)));
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.None, At(tree, tree.Nodes[2].PLabelBounds)));
			Assert.Equal("", Inner(tree).PToolTip.GetToolTip(Inner(tree)));
			// With ShowToolTips off, hovering B no longer sets its text.
			tree.ShowToolTips = false;
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.None, At(tree, b.PLabelBounds)));
			Assert.Equal("", Inner(tree).PToolTip.GetToolTip(Inner(tree)));

			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Rename");
			b.ContextMenuStrip = menu;
			// A right-click on B both opens B's own menu and selects B. The menu is closed
			// afterwards so it does not stay open.
			Click(tree, At(tree, b.PLabelBounds), MouseButtons.Right);
			Assert.True(menu.Visible);
			Assert.Same(b, tree.SelectedNode);
			menu.Close();
		}

		private static DragEventArgs Drag(NLTreeView tree, NLTreeNode dragged, Point p, int keys = 0)
		{
			DataObject data = new DataObject();
			// The dragged node is stored under its own type, with Move and Copy allowed.
			data.SetData(typeof(NLTreeNode), dragged);
			// DragEventArgs carry screen coordinates, so the client point is converted.
			Point screen = Inner(tree).PointToScreen(p);
			return new DragEventArgs(data, keys, screen.X, screen.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None);
		}

		private static Point Quarter(NLTreeView tree, NLTreeNode target, int quarter)
		{
			Rectangle row = target.PBoundsNode;
			// The Y is at quarter/8 of the row's height, with integer division: 1 is near the top,
			// 4 is the middle and 7 is near the bottom. Example: a row at 40 with height 16 and
			// quarter 1 gives 42, minus the scroll offset. X is the label's centre.
			return new Point(At(tree, target.PLabelBounds).X, row.Y + row.Height * quarter / 8 - Inner(tree).VerticalValue);
		}

		[Fact]
		public void T11_DragANodeAndDropItBeforeAfterOrUnderAnother_TheEventsCanCancel_AndTheIndicatorMarksThePlace()
		{
			NLTreeView tree = Sample();
			tree.AllowDrop = true;
			tree.NodeStyle.DragDropIndicatorColor = Color.Red;
			NLTreeNode a = tree.Nodes[0], a1 = a.Nodes[0], a2 = a.Nodes[1], b = tree.Nodes[1], c = tree.Nodes[2];
			List<string> log = new List<string>();
			// Pressing on C and moving 20 pixels with the button down raises NodeDragStarting for
			// C, which the handler logs and cancels. The drops below are fired directly instead.
			tree.NodeDragStarting += (s, e) => { log.Add("start " + e.Node.Text); e.Cancel = true; };
			// The dropping handler logs the location and target (or "-" when there is none) and
			// cancels any drop onto B.
			tree.NodeDropping += (s, e) => { log.Add("dropping " + e.DragDropLocation + " " + (e.Node == null ? "-" : e.Node.Text)); e.Cancel = e.Node == b; };
			tree.NodeDropped += (s, e) => log.Add("dropped " + e.Node.Text);

			Call(Inner(tree), "OnMouseDown", Mouse(MouseButtons.Left, At(tree, c.PLabelBounds)));
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.Left, At(tree, c.PLabelBounds) + new Size(20, 0)));

			// The upper eighth of A1's row gives Before with a Move effect. A 3 pixel red
			// indicator is painted at the top of A1's row.
			DragEventArgs over = Drag(tree, c, Quarter(tree, a1, 1));
			Call(Inner(tree), "OnDragOver", over);
			Assert.Equal(DragDropEffects.Move, over.Effect);
			Assert.Equal(NodeDragDropLocations.Before, Inner(tree).PDropLocation);
			Rectangle line = new Rectangle(a1.PSelectedBounds.X, a1.PBoundsNode.Y, a1.PSelectedBounds.Width, 3);
			Assert.True(Count(Render(Inner(tree)), Visible(tree, line), Color.Red) > 20);
			// C lands before A1 inside A and becomes selected.
			Call(Inner(tree), "OnDragDrop", Drag(tree, c, Quarter(tree, a1, 1)));
			Assert.Equal("A(C A1 A2(A21)) B", Texts(tree.Nodes));
			Assert.Same(c, tree.SelectedNode);

			// Trace: the lower eighth of A2 puts C after A2. Dropping A1 in the middle of B is
			// Under B, which is cancelled. With keys 8, B lands under A and also stays at the top
			// level. A drop below all rows gives location Control with no node, and A1 moves to
			// the end of the top level.
			Call(Inner(tree), "OnDragDrop", Drag(tree, c, Quarter(tree, a2, 7)));
			Call(Inner(tree), "OnDragDrop", Drag(tree, a1, Quarter(tree, b, 4)));
			Call(Inner(tree), "OnDragDrop", Drag(tree, b, Quarter(tree, a, 4), 8));
			Call(Inner(tree), "OnDragDrop", Drag(tree, a1, new Point(5, 190)));
			Assert.Equal("A(A2(A21) C B) B A1", Texts(tree.Nodes));
			Assert.Equal("start C,dropping Before A1,dropped C,dropping After A2,dropped C,dropping Under B,dropping Under A,dropped B,dropping Control -,dropped A1", string.Join(",", log.ToArray()));

			// Dropping A onto its own descendant A2 is refused with DragDropEffects.None.
			DragEventArgs intoItself = Drag(tree, a, Quarter(tree, a2, 4));
			Call(Inner(tree), "OnDragOver", intoItself);
			Assert.Equal(DragDropEffects.None, intoItself.Effect);
		}

		[Fact]
		public void T12_NodeMouseEventsReachTheCallerWithTheNode()
		{
			NLTreeView tree = Sample();
			List<string> log = new List<string>();
			tree.NodeMouseDown += (s, e) => log.Add("down " + e.Node.Text + " " + e.MouseArgs.Button);
			tree.NodeMouseUp += (s, e) => log.Add("up " + e.Node.Text);
			tree.NodeMouseClick += (s, e) => log.Add("click " + e.Node.Text);
			tree.NodeMouseDoubleClick += (s, e) => log.Add("double " + e.Node.Text);
			tree.NodeMouseEnter += (s, e) => log.Add("enter " + e.Node.Text);
			tree.NodeMouseLeave += (s, e) => log.Add("leave " + e.Node.Text);
			NLTreeNode a = tree.Nodes[0], b = tree.Nodes[1];

			// Trace: the move enters B. The right click gives down, up and click on B. The
			// double-click on A is logged and also collapses A. Moving to A leaves B and enters A.
			// The click on empty space at (190, 190) raises no node event.
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.None, At(tree, b.PLabelBounds)));
			Click(tree, At(tree, b.PLabelBounds), MouseButtons.Right);
			Call(Inner(tree), "OnMouseDoubleClick", Mouse(MouseButtons.Left, At(tree, a.PLabelBounds)));
			Call(Inner(tree), "OnMouseMove", Mouse(MouseButtons.None, At(tree, a.PLabelBounds)));
			Click(tree, new Point(190, 190));
			Assert.Equal("enter B,down B Right,up B,click B,double A,leave B,enter A", string.Join(",", log.ToArray()));
			Assert.False(a.Expanded);
		}

		[Fact]
		public void T13_Queries_ParentRootSiblingsLevelIndexFullPathKeyTagAndCopy()
		{
			NLTreeView tree = Sample();
			NLTreeNode a = tree.Nodes[0], a1 = a.Nodes[0], a2 = a.Nodes[1], a21 = a2.Nodes[0];
			Assert.Null(a.ParentNode);
			Assert.Same(a2, a21.ParentNode);
			Assert.Same(a, a.RootNode);
			Assert.Same(a, a21.RootNode);
			// FirstNode, LastNode, NextNode and PrevNode are siblings of the node, not its
			// children: A2's FirstNode is A1, A's LastNode is C, and the last child's NextNode is
			// null.
			Assert.Same(a1, a2.FirstNode);
			Assert.Same(tree.Nodes[2], a.LastNode);
			Assert.Same(a2, a1.NextNode);
			Assert.Same(a1, a2.PrevNode);
			Assert.Null(a2.NextNode);
			// Level starts at 1 for top-level nodes, while Index is zero-based among siblings.
			Assert.Equal("1 2 3", a.Level + " " + a2.Level + " " + a21.Level);
			Assert.Equal("0 1 2", a.Index + " " + a2.Index + " " + tree.Nodes[2].Index);
			Assert.Same(a2, a.Nodes[a2.Index]);
			// The default separator is a backslash. Setting PathSeparator changes FullPath at
			// once.
			Assert.Equal(@"A\A2\A21", a21.FullPath);
			tree.PathSeparator = "/";
			Assert.Equal("A/A2", a2.FullPath);
			// A node's TreeView is the inner view, not the outer NLTreeView.
			Assert.Same(Inner(tree), a21.TreeView);

			a2.Key = 7;
			a2.Tag = "tag";
			a2.DescriptionText = "d";
			// Copy carries Text, Key, Tag, DescriptionText and new copies of the children, and the
			// copy belongs to no tree.
			NLTreeNode copy = a2.Copy();
			Assert.Equal("A2 7 tag d A21", copy.Text + " " + copy.Key + " " + copy.Tag + " " + copy.DescriptionText + " " + copy.Nodes[0].Text);
			Assert.NotSame(a21, copy.Nodes[0]);
			Assert.Null(copy.TreeView);
		}

		#endregion

		#region Layout and hit-testing rules

		[Fact]
		public void Layout_NodesStackInOrder_ChildrenIndentOneLevel_AndTheChildrenOfCollapsedNodesAreSkipped()
		{
			NLTreeView tree = Sample();
			NLTreeNode a = tree.Nodes[0], a1 = a.Nodes[0], a2 = a.Nodes[1], b = tree.Nodes[1];
			// Consecutive rows touch, and each level is indented by LevelIndent. With plus/minus
			// shown, the label is shifted by one indent inside its row. A childless node has an
			// empty plus/minus.
			int indent = Inner(tree).LevelIndent;
			Assert.Equal(a.PBoundsNode.Bottom, a1.PBoundsNode.Top);
			Assert.Equal(a1.PBoundsNode.Bottom, a2.PBoundsNode.Top);
			Assert.Equal(a2.PBoundsNode.Bottom, b.PBoundsNode.Top);
			Assert.Equal(a.PBoundsNode.X + indent, a1.PBoundsNode.X);
			Assert.Equal(a.PLabelBounds.X + indent, a1.PLabelBounds.X);
			Assert.Equal(a.PBoundsNode.X + indent, a.PLabelBounds.X);
			Assert.True(a1.PBoundsPlusMinus.IsEmpty);

			// Without plus/minus and lines, the label starts at the row's left edge, but the
			// children are still indented. The first row starts at Margin, and the scroll range
			// ends one Margin below the last row.
			tree.ShowPlusMinus = false;
			tree.ShowLines = false;
			Assert.Equal(a.PBoundsNode.X, a.PLabelBounds.X);
			Assert.Equal(a.PBoundsNode.X + indent, a1.PBoundsNode.X);
			Assert.Equal(InnerTreeView.Margin, a.PBoundsNode.Top);
			Assert.Equal(tree.Nodes[2].PBoundsNode.Bottom + InnerTreeView.Margin, Inner(tree).VerticalMaximum);
		}

		[Fact]
		public void HitTest_FindsEachPartOfANode_AndNothingBesideIt()
		{
			NLTreeView tree = Sample();
			tree.ShowChecks = true;
			tree.ImageList = new ImageList();
			tree.SignImageList = new ImageList();
			tree.SignImageList.Images.Add(new Bitmap(16, 16));
			NLTreeNode a = tree.Nodes[0];
			a.SignImageIndex = 0;
			InnerTreeView.HitParts part;
			Rectangle[] parts = { a.PBoundsPlusMinus, a.PCheckBoxBounds, a.PImageBounds, a.PBoundsSignImage, a.PLabelBounds };
			InnerTreeView.HitParts[] expected = { InnerTreeView.HitParts.PlusMinus, InnerTreeView.HitParts.Check, InnerTreeView.HitParts.Image, InnerTreeView.HitParts.SignImage, InnerTreeView.HitParts.Label };
			// The centre of each of A's five parts hits A with the matching part kind. A sign
			// image is set so that its bounds are not empty.
			for (int i = 0; i < parts.Length; i++)
			{
				Assert.False(parts[i].IsEmpty);
				Assert.Same(a, Inner(tree).HitTest(At(tree, parts[i]), out part));
				Assert.Equal(expected[i], part);
			}
			// Points right of the selected bounds or below the last row hit no node. With FullRow
			// highlighting, the empty end of A's row hits A as part Node.
			Assert.Null(Inner(tree).HitTest(new Point(a.PSelectedBounds.Right + 5, At(tree, a.PLabelBounds).Y), out part));
			Assert.Null(Inner(tree).HitTest(new Point(10, tree.Nodes[2].PBoundsNode.Bottom + 5), out part));
			tree.HighlightType = NLTreeViewNodeHighlightTypes.FullRow;
			Assert.Same(a, Inner(tree).HitTest(new Point(a.PLabelBounds.Right + 30, At(tree, a.PLabelBounds).Y), out part));
			Assert.Equal(InnerTreeView.HitParts.Node, part);
		}

		[Fact]
		public void TheFrame_HeaderTextAndFooterBands_PlaceTheNodeArea_AndAHeaderClickCollapsesTheControl()
		{
			NLTreeView tree = Tree();
			tree.Text = "Header";
			tree.HeaderStyle.Visible = true;
			tree.HeaderStyle.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			tree.HeaderStyle.BackgroundStyle.SolidColor = Color.Navy;
			tree.FooterStyle.Visible = true;
			tree.FooterStyle.Height = 20;
			// The header text follows the control's Text.
			Assert.Equal("Header", tree.HeaderStyle.TextStyle.Text);
			// Header 24 + node area 156 + footer 20 = 200, the control's height. More than 3000 of
			// the header band's 4800 pixels must be navy.
			Assert.Equal(new Rectangle(0, 24, 200, 156), Inner(tree).Bounds);
			Assert.True(Count(Render(tree), new Rectangle(0, 0, 200, 24), Color.Navy) > 3000);

			// A click inside the header collapses the control to the header's 24 pixels and hides
			// the node area. Expanding restores the height and the same bounds.
			Call(tree, "OnMouseClick", Mouse(MouseButtons.Left, new Point(100, 10)));
			Assert.False(tree.Expanded);
			Assert.Equal(24, tree.Height);
			Assert.False(Inner(tree).Visible);
			tree.Expanded = true;
			Assert.Equal(200, tree.Height);
			Assert.Equal(new Rectangle(0, 24, 200, 156), Inner(tree).Bounds);
		}

		#endregion

		#region Design time

		[Fact]
		public void T14_OnADesignSurface_DropSetsDefaults_EditNodesEditsInTheDialog_AndEachPresetApplies()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLTreeView tree = Drop(host, new NLTreeView(), host.RootComponent);
				// Dropping the control on the surface applies designer defaults, such as the check
				// box colour and the rounded selection border.
				Assert.Equal(Color.SteelBlue, tree.NodeStyle.CheckBoxStyle.ForeColor);
				Assert.Equal(4, tree.NodeStyle.SelectionStyle.SelectedStyle.BorderStyle.EdgeRadius);
				tree.Nodes.Add("Old");

				// Counts ComponentChanged notifications, which must rise by exactly one on OK and
				// stay unchanged on Cancel.
				int changes = 0;
				((IComponentChangeService)host.GetService(typeof(IComponentChangeService))).ComponentChanged += (s, e) => changes++;
				ContextMenuStrip menu = QuickAccessMenu(host, tree);

				// Add a root and a child, move the child left and up, remove it (answering Yes), OK.
				string[] steps = { "BtnAddRootNode", "BtnAddChildNode", "BtnMoveLeft", "BtnMovePrevious", "BtnRemoveNode", "Yes", "BtnOk" };
				// The added root keeps its default text, and the added child is removed, so only
				// one root is added. The dialog's OK raises a single change.
				RunDialog(steps, () => Choose(menu, "MnEditNodes"));
				Assert.Equal("Old NLTreeNode", Texts(tree.Nodes));
				Assert.Equal(1, changes);

				// Cancel leaves the node count at 2, the total from the OK run, and keeps the tree
				// on the surface.
				RunDialog(new[] { "BtnAddRootNode", "BtnCancel" }, () => Choose(menu, "MnEditNodes"));
				Assert.Contains(tree, host.Container.Components.Cast<IComponent>());
				Assert.Equal(2, tree.Nodes.Count);
				Assert.Equal(1, changes);

				ToolStripMenuItem style = (ToolStripMenuItem)menu.Items["MnStyle"];
				ToolStripMenuItem office2007 = (ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"];
				// Presets whose names start with the sub-menu's prefix are under that sub-menu,
				// and the others are directly under the style menu. After each click, the tree
				// must match the preset's resource XML: always its VisualStyle, plus its scheme
				// and gradient end colour when the XML holds them.
				foreach (string preset in Presets)
				{
					(preset.StartsWith("Office2007") ? office2007.DropDownItems : style.DropDownItems)["Mn" + preset + "Style"].PerformClick();
					XmlDocument xml = new XmlDocument();
					xml.LoadXml(Properties.Resources.ResourceManager.GetString("NLTreeView_" + preset));
					XmlNode container = xml.SelectSingleNode("//ContainerStyle");
					Assert.Equal(container["VisualStyle"].InnerText, tree.ContainerStyle.VisualStyle.ToString());
					if (container["Office2007Scheme"] != null)
						Assert.Equal(container["Office2007Scheme"].InnerText, tree.ContainerStyle.Office2007Scheme.ToString());
					// The colour is converted with the invariant converter, so the text comparison
					// does not depend on the current culture.
					if (container["BackgroundStyle"] != null)
						Assert.Equal(container["BackgroundStyle"]["GradientEndColor"].InnerText, TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(tree.ContainerStyle.BackgroundStyle.GradientEndColor));
				}
			}
		}

		/// <summary>
		/// Opens a modal dialog through the action and, each time the application idles, clicks the next
		/// button of the steps: a field name of the node editor, or the text of a message box's button.
		/// </summary>
		private static void RunDialog(string[] steps, Action open)
		{
			// Shared with the idle handler, it counts the steps clicked so far.
			int step = 0;
			EventHandler idle = null;
			// The opening call blocks in the dialog's modal loop, which raises Application.Idle,
			// so this handler drives the dialog from inside it.
			idle = delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					Button button = null;
					// The editor's buttons are read from its private fields named by the step. A
					// step that names no field, such as a message-box answer, finds nothing here,
					// and the search moves on to other forms.
					if (form is FrmNLTreeNodeCollectionEditor)
					{
						FieldInfo field = typeof(FrmNLTreeNodeCollectionEditor).GetField(steps[step], Hidden);
						button = field == null ? null : (Button)field.GetValue(form);
					}
					else if (form.Modal)
						button = FindButton(form, steps[step]);
					// Only an enabled button on a visible form is clicked. Otherwise later idles
					// try again.
					if (button != null && button.Enabled && form.Visible)
					{
						// The handler is removed before the last click. Another idle with step
						// equal to steps.Length would index past the array.
						if (++step == steps.Length)
							Application.Idle -= idle;
						button.PerformClick();
						// Returns right after clicking because the click can open or close forms,
						// changing OpenForms while it is being enumerated.
						return;
					}
				}
			};
			Application.Idle += idle;
			open();
			// Once the dialog has closed, every step must have been clicked.
			Assert.Equal(steps.Length, step);
		}

		#endregion
	}
}
