/*
 * Tests of NLNavigationList in its four modes, on a real Form: one test per job of the family
 * (ListBar, NavigationBar, Navigator, ExplorerBar, mode switch, run-time changes, item click,
 * group scrolling, hosted panels, the collapsed pane, the splitter and chevron menu, styling, and
 * design time on a DesignSurface), and the rules they rest on: each mode's layout against its
 * hit-tests, the displayed group count from the splitter position and the scroll limits.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	/// <summary>
	/// Each test builds its lists on this form, and Dispose disposes the form together with any
	/// list still added to it.
	/// </summary>
	public class NavigationListTests : IDisposable
	{
		private readonly Form MyForm = new Form();

		public void Dispose()
		{
			MyForm.Dispose();
		}

		/// <summary>Gives the tests the mouse handlers a user's mouse calls.</summary>
		private class TestList : NLNavigationList
		{
			/// <summary>
			/// Move passes no button and Drag passes a held left button, which the splitter tests
			/// need. Click moves before pressing so hover state is set first.
			/// </summary>
			public void Move(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
			public void Drag(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0)); }
			public void Down(Point p, MouseButtons button = MouseButtons.Left) { OnMouseDown(new MouseEventArgs(button, 1, p.X, p.Y, 0)); }
			public void Up(Point p, MouseButtons button = MouseButtons.Left) { OnMouseUp(new MouseEventArgs(button, 1, p.X, p.Y, 0)); }
			public void Click(Point p) { Move(p); Down(p); Up(p); }
		}

		/// <summary>A shown list of 200 x height with groups "G0".. of button items "I0.0"...</summary>
		private TestList Show(NavigationListTypes type, int groups, int items, int height = 400)
		{
			TestList list = new TestList();
			list.Size = new Size(200, height);
			for (int g = 0; g < groups; g++)
			{
				NLNavigationListGroup group = new NLNavigationListGroup();
				group.Caption = "G" + g;
				list.Groups.Add(group);
				for (int i = 0; i < items; i++)
				{
					NLNavigationListButtonItem item = new NLNavigationListButtonItem();
					item.Text = "I" + g + "." + i;
					group.Items.Add(item);
				}
			}
			list.NavigationListType = type;
			MyForm.ClientSize = new Size(220, height + 20);
			MyForm.Controls.Add(list);
			MyForm.Show();
			Application.DoEvents();
			return list;
		}

		/// <summary>Commits a list of objects to a collection as the collection editors do when closed.</summary>
		private class CommitEditor : NLNavigationListItemCollectionEditor
		{
			/// <summary>
			/// The base constructor takes the collection type being edited, and Commit calls the
			/// protected SetItems, which writes the given objects back into the collection.
			/// </summary>
			public CommitEditor() : base(typeof(NLNavigationListItemCollection)) { }
			public void Commit(object collection, params object[] items) { SetItems(collection, items); }
		}

		/// <summary>
		/// Draws the control to a bitmap, reads one pixel and disposes the bitmap.
		/// </summary>
		private static Color Pixel(Control control, Point p)
		{
			using (Bitmap shot = Draw(control))
				return shot.GetPixel(p.X, p.Y);
		}

		/// <summary>
		/// Invokes a non-public instance method by name, so the tests can call protected handlers
		/// of controls that have no test subclass. Exceptions thrown inside it arrive wrapped in
		/// TargetInvocationException.
		/// </summary>
		private static void Call(object owner, string method, params object[] args)
		{
			owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
		}

		/// <summary>Whether an event of the service (a delegate field of its class or a base) calls a method of the target.</summary>
		private static bool Calls(object service, object target)
		{
			// Walks the class and each base, since an event declared on a base keeps its backing
			// field there. DeclaredOnly stops a field from being read twice, and fields that are
			// not delegates give null and are skipped.
			for (Type type = service.GetType(); type != null; type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Delegate handlers = field.GetValue(service) as Delegate;
					// A multicast delegate is split into its handlers, so any single handler bound
					// to the target counts.
					if (handlers != null && Array.Exists(handlers.GetInvocationList(), h => h.Target == target))
						return true;
				}
			return false;
		}

		[Fact]
		public void ListBarCaptionClickOpensTheGroupUnderItsCaption()
		{
			TestList list = Show(NavigationListTypes.ListBar, 3, 2);
			NLNavigationListGroupCollection g = list.Groups;
			// Clicking the last caption opens G2. Its caption moves up under G1's, its items start
			// right under it, and its client area runs to the list's bottom.
			list.Click(Center(g[2].CaptionRectangle));

			Assert.Equal(2, list.SelectedIndexGroup);
			Assert.Equal(g[1].CaptionRectangle.Bottom, g[2].CaptionRectangle.Top);
			Assert.Equal(g[2].CaptionRectangle.Bottom, g[2].Items[0].Bounds.Top);
			Assert.Equal(list.Height, g[2].ClientRectangle.Bottom);
			Assert.Same(g[2].Items[1], g[2].GetItemAt(Center(g[2].Items[1].Bounds)));

			// Setting the index from code does the same.
			list.SelectedIndexGroup = 0;
			// With G0 open, the captions below are pushed down: G1's caption starts where G0's
			// client area ends.
			Assert.Equal(g[0].CaptionRectangle.Bottom, g[0].Items[0].Bounds.Top);
			Assert.Equal(g[0].ClientRectangle.Bottom, g[1].CaptionRectangle.Top);
			Assert.Same(g[1], list.GetGroupAt(Center(g[1].CaptionRectangle)));
			// A closed group reports no item, even at the point where its item was laid out.
			Assert.Null(g[2].GetItemAt(Center(g[2].Items[1].Bounds)));
		}

		[Fact]
		public void NavigationBarStacksTitleItemsSplitterCaptionsAndBottomIcons()
		{
			TestList list = Show(NavigationListTypes.NavigationBar, 5, 3, 250);
			NLNavigationListGroupCollection g = list.Groups;
			NavigationBottomPanel panel = list.NavigationModeBottomPanel;

			// (250 - 108) / 30: four captions leave the open group 40 pixels or more.
			Assert.Equal(4, list.NavigationModeDisplayedGroupCount);
			// From top to bottom come the mode caption, the open group's items and client area,
			// the splitter, the displayed captions, then the bottom panel.
			Assert.Equal(list.NavigationModeCaption.Bounds.Bottom, g[0].Items[0].Bounds.Top);
			Assert.Equal(list.NavigationModeSplitter.Bounds.Top, g[0].ClientRectangle.Bottom);
			Assert.Equal(list.NavigationModeSplitter.Bounds.Bottom, g[0].CaptionRectangle.Top);
			Assert.Equal(panel.Bounds.Top, g[3].CaptionRectangle.Bottom);
			Assert.Same(g[3], list.GetGroupAt(Center(g[3].CaptionRectangle)));

			// The fifth group is an icon in the bottom panel, left of the chevron; a click opens it.
			Rectangle icon = g[4].CaptionRectangle;
			Assert.True(panel.Bounds.Contains(icon));
			// The icon must not overlap the chevron button, whose area is CustomButtonRect.
			Assert.False(icon.IntersectsWith(panel.CustomButtonRect));
			list.Click(Center(icon));
			Assert.Equal(4, list.SelectedIndexGroup);
			// Opening a group also sets the mode caption to the group's caption.
			Assert.Equal("G4", list.NavigationModeCaption.Caption);
			Assert.Same(g[4].Items[1], g[4].GetItemAt(Center(g[4].Items[1].Bounds)));
			// Its items are drawn over its client area.
			list.VisualStyle = ControlVisualStyles.Standard;
			list.ItemStyle.ButtonItemStyle.BackgroundStyle.PaintType = PaintTypes.OneColor;
			list.ItemStyle.ButtonItemStyle.BackgroundStyle.SolidColor = Color.Lime;
			Assert.Equal(Color.Lime.ToArgb(), Pixel(list, new Point(190, g[4].Items[1].Bounds.Top + 4)).ToArgb());
		}

		[Fact]
		public void NavigatorPutsTheItemsRightOfTheGripUnderTheCaption()
		{
			TestList list = Show(NavigationListTypes.Navigator, 3, 2);
			NLNavigationListGroup g1 = list.Groups[1];
			// The grip takes NavigatorGripWidth pixels on the left. The items rectangle starts
			// right of it, spans the remaining 200 - grip pixels and is SelectedGroupHeight high.
			int grip = list.GroupStyle.NavigatorGripWidth;
			list.Click(Center(g1.CaptionRectangle));

			Assert.Equal(new Rectangle(grip, g1.CaptionRectangle.Bottom, 200 - grip, list.SelectedGroupHeight), g1.ItemsRectangle);
			Assert.Equal(g1.ItemsRectangle.Location, g1.Items[0].Bounds.Location);
			Assert.Equal(g1.ItemsRectangle.Bottom, list.Groups[2].CaptionRectangle.Top);
			Assert.Same(g1.Items[1], g1.GetItemAt(Center(g1.Items[1].Bounds)));
			// A point in the middle of the grip, level with an item, hits nothing.
			Assert.Null(g1.GetItemAt(new Point(grip / 2, g1.Items[1].Bounds.Top + 5)));
		}

		[Fact]
		public void ExplorerBarStacksGroupsCollapsesOnCaptionClickAndScrolls()
		{
			TestList list = Show(NavigationListTypes.ExplorerBar, 4, 4, 300);
			NLNavigationListGroupCollection g = list.Groups;
			// ExplorerBarIndent.Y is the vertical gap between one group's client area and the next
			// group's caption.
			int indent = list.GroupStyle.ExplorerBarIndent.Y;

			Assert.Equal(g[0].CaptionRectangle.Bottom, g[0].Items[0].Bounds.Top);
			Assert.Equal(g[0].ClientRectangle.Bottom + indent, g[1].CaptionRectangle.Top);
			// The groups do not fit: the scroll bar shows and moves them.
			Assert.True(list.ContainerRectangle.Width < list.ClientSize.Width);
			int top = g[1].CaptionRectangle.Top;
			// Setting VerticalValue to 40 moves the groups up by 40 px, and hit-testing follows
			// the moved captions.
			list.VerticalValue = 40;
			Assert.Equal(top - 40, g[1].CaptionRectangle.Top);
			Assert.Same(g[1], list.GetGroupAt(Center(g[1].CaptionRectangle)));

			// A caption click collapses its group; the groups below move up.
			list.Click(Center(g[1].CaptionRectangle));
			Assert.False(g[1].Expanded);
			Assert.Equal(g[1].CaptionRectangle.Bottom + indent, g[2].CaptionRectangle.Top);
			// Collapsed, the group hides its items, so GetItemAt returns null even at their last
			// bounds.
			Assert.Null(g[1].GetItemAt(Center(g[1].Items[0].Bounds)));
			list.Click(Center(g[1].CaptionRectangle));
			Assert.True(g[1].Expanded);
			Assert.Same(g[1].Items[3], g[1].GetItemAt(Center(g[1].Items[3].Bounds)));
		}

		[Fact]
		public void SwitchingModeRelaysOutAndShowsTheOverflowGroupsAgain()
		{
			TestList list = Show(NavigationListTypes.NavigationBar, 5, 1, 200);
			// Narrowing the list to 60 px is what leaves the bottom panel too little room for all
			// the groups.
			list.Width = 60;
			NLNavigationListGroupCollection g = list.Groups;
			// Three captions, room for one icon: the fifth group is only in the chevron menu.
			Assert.False(g[4].CanBeShown);

			// ListBar shows every group again, and each caption hit-tests as its own group. The
			// last caption ends at the list's bottom.
			list.NavigationListType = NavigationListTypes.ListBar;
			for (int i = 0; i < g.Count; i++)
			{
				Assert.True(g[i].CanBeShown);
				Assert.Same(g[i], list.GetGroupAt(Center(g[i].CaptionRectangle)));
			}
			Assert.Equal(list.Height, g[4].CaptionRectangle.Bottom);
			Assert.Equal(g[0].CaptionRectangle.Bottom, g[0].Items[0].Bounds.Top);
		}

		[Fact]
		public void GroupsAndItemsAddedAndRemovedAtRunTimeRelayOut()
		{
			TestList list = Show(NavigationListTypes.Navigator, 2, 1);
			list.VisualStyle = ControlVisualStyles.Standard;
			NLNavigationListGroup g0 = list.Groups[0];
			int grip = list.GroupStyle.NavigatorGripWidth;
			NLNavigationListSeparatorItem separator = new NLNavigationListSeparatorItem();
			NLNavigationListButtonItem added = new NLNavigationListButtonItem();
			added.Text = "New";
			added.Image = new Bitmap(16, 16);
			g0.Items.Add(separator);
			g0.Items.Add(added);

			// Items added at run time are laid out at once, each starting where the previous one
			// ends.
			Assert.Equal(g0.Items[0].Bounds.Bottom, separator.Bounds.Top);
			Assert.Equal(separator.Bounds.Bottom, added.Bounds.Top);
			Assert.Same(added, g0.GetItemAt(Center(added.Bounds)));
			// The separator line runs across the items, from their left edge.
			list.ItemStyle.SeparatorItemStyle.FadeStyle = NLNavigationListSeparatorFadeStyles.None;
			Color line = list.ItemStyle.SeparatorItemStyle.LineColor;
			int y = separator.Bounds.Top + separator.Bounds.Height / 2;
			Assert.Equal(line.ToArgb(), Pixel(list, new Point(separator.Bounds.Right - 3, y)).ToArgb());
			Assert.NotEqual(line.ToArgb(), Pixel(list, new Point(grip - 3, y)).ToArgb());

			// Removing the separator closes its gap.
			g0.Items.Remove(separator);
			Assert.Equal(g0.Items[0].Bounds.Bottom, added.Bounds.Top);
			// A hidden item gives its room to the next one; shown again, it takes it back.
			NLNavigationListBaseItem first = g0.Items[0];
			((NLNavigationListButtonItem)first).Visible = false;
			Assert.Equal(first.Bounds.Top, added.Bounds.Top);
			Assert.Same(added, g0.GetItemAt(Center(added.Bounds)));
			((NLNavigationListButtonItem)first).Visible = true;
			Assert.Equal(first.Bounds.Bottom, added.Bounds.Top);
			Assert.Same(first, g0.GetItemAt(Center(first.Bounds)));

			// Removing the open group's predecessor keeps it open; an inserted group gets its owner.
			list.SelectedIndexGroup = 1;
			NLNavigationListGroup open = list.Groups[1];
			list.Groups.Remove(g0);
			// Removing G0 moves the open group to index 0 and its caption to the top.
			Assert.Equal(0, list.SelectedIndexGroup);
			Assert.Equal(0, open.CaptionRectangle.Top);
			NLNavigationListGroup inserted = new NLNavigationListGroup();
			list.Groups.Insert(0, inserted);
			Assert.Same(list, inserted.OwnerListBar);
			// Inserting before the open group keeps the same group open, now at index 1.
			Assert.Same(open, list.Groups[list.SelectedIndexGroup]);
			Assert.Equal(inserted.CaptionRectangle.Bottom, open.CaptionRectangle.Top);
			list.Groups.Clear();
			// With no groups left, SelectedIndexGroup is -1.
			Assert.Equal(-1, list.SelectedIndexGroup);
		}

		[Fact]
		public void ClickingAnItemTellsTheCallerInEveryMode()
		{
			// Each mode builds its own list on the same form and removes it at the end, so the
			// next list is laid out alone.
			foreach (NavigationListTypes type in Enum.GetValues(typeof(NavigationListTypes)))
			{
				TestList list = Show(type, 2, 3);
				NLNavigationListButtonItem clicked = null;
				list.ItemClick += delegate(object sender, NLNavigationListItemClickEventArgs e) { clicked = e.Item; };
				NLNavigationListGroup g0 = list.Groups[0];
				NLNavigationListButtonItem item = (NLNavigationListButtonItem)g0.Items[1];
				Point p = Center(item.Bounds);

				list.Move(p);
				// Hover and press are tracked per group in MouseMoveItem and MouseDownItem.
				Assert.Same(item, g0.MouseMoveItem);
				list.Down(p);
				Assert.Same(item, g0.MouseDownItem);
				// Releasing over another item cancels the click: ItemClick needs the press and the
				// release on the same item.
				list.Up(Center(g0.Items[2].Bounds));
				Assert.Null(clicked);
				list.Down(p);
				list.Up(p);
				Assert.Same(item, clicked);

				clicked = null;
				// A disabled item raises no ItemClick.
				item.Enabled = false;
				list.Click(p);
				Assert.Null(clicked);
				MyForm.Controls.Remove(list);
			}
		}

		[Fact]
		public void ScrollArrowsScrollALongItemListToItsEnds()
		{
			// Twenty items overflow the open group of a 300 px ListBar, so only the down arrow is
			// offered at first, inside the client area.
			TestList list = Show(NavigationListTypes.ListBar, 2, 20, 300);
			NLNavigationListGroup g0 = list.Groups[0];
			Assert.True(g0.NeedDownScrolling);
			Assert.False(g0.NeedUpScrolling);
			Assert.True(g0.ClientRectangle.Contains(g0.DownArrowRectangle));

			// The loop stops once no more scrolling is needed, and 20 bounds the number of clicks.
			for (int i = 0; i < 20 && g0.NeedDownScrolling; i++)
				list.Click(Center(g0.DownArrowRectangle));
			Assert.False(g0.NeedDownScrolling);
			// At the end the last item's bottom meets the client area's bottom.
			Assert.Equal(g0.ClientRectangle.Bottom, g0.Items[19].Bounds.Bottom);
			Assert.Same(g0.Items[19], g0.GetItemAt(Center(g0.Items[19].Bounds)));

			for (int i = 0; i < 20 && g0.NeedUpScrolling; i++)
				list.Click(Center(g0.UpArrowRectangle));
			Assert.False(g0.NeedUpScrolling);
			// Back at the top, the first item's top meets the client area's top.
			Assert.Equal(g0.ClientRectangle.Top, g0.Items[0].Bounds.Top);
		}

		[Fact]
		public void ContainerGroupsShowTheirPanelInTheOpenClientArea()
		{
			foreach (NavigationListTypes type in Enum.GetValues(typeof(NavigationListTypes)))
			{
				TestList list = Show(type, 2, 1);
				NLNavigationListGroup g1 = list.Groups[1];
				Button button = new Button();
				button.Location = new Point(5, 5);
				g1.ItemsContainer.Controls.Add(button);
				// Switching to Container puts the group's ItemsContainer panel into the list, with
				// the button that was added before the switch.
				g1.ContainerType = NavigationListContainerTypes.Container;
				list.SelectedIndexGroup = 1;

				Assert.Same(list, g1.ItemsContainer.Parent);
				// The panel fills exactly the open group's client area and is tall enough for the
				// button placed at y 5.
				Assert.Equal(g1.ClientRectangle, g1.ItemsContainer.Bounds);
				Assert.True(g1.ItemsContainer.Height > button.Bottom);
				if (type != NavigationListTypes.ExplorerBar)
				{
					list.SelectedIndexGroup = 0;
					// Outside ExplorerBar, selecting another group leaves this group's panel zero
					// pixels high.
					Assert.Equal(0, g1.ItemsContainer.Height);
				}
				MyForm.Controls.Remove(list);
			}
		}

		[Fact]
		public void CollapsedPaneDropsDownTheOpenGroupAndGivesThePanelBack()
		{
			// G0 then holds four entries: item, separator, item, item.
			TestList list = Show(NavigationListTypes.NavigationBar, 2, 3);
			NLNavigationListGroupCollection g = list.Groups;
			g[0].Items.Insert(1, new NLNavigationListSeparatorItem());
			NLNavigationListButtonItem clicked = null;
			list.ItemClick += delegate(object sender, NLNavigationListItemClickEventArgs e) { clicked = e.Item; };
			NavigationCollapsedScreen screen = list.NavigationModeCollapsedScreen;

			// The caption's collapse button narrows the list to NavigationModeCollapsedWidth, and
			// clicking the collapsed screen drops down the open group's items.
			list.Click(Center(list.NavigationModeCaption.CollapseButtonRect));
			Assert.Equal(list.NavigationModeCollapsedWidth, list.Width);
			list.Click(Center(screen.Bounds));
			// Field, from TestSupport, reads the drop-down container from a private field of the
			// screen.
			ItemsCollapsedContainer drop = Field<ItemsCollapsedContainer>(screen, "PItemsCollapContainer");
			Assert.NotNull(drop.Parent);
			// The drop-down lists all four entries of G0. The separator's entry has no Item, and
			// the third entry maps to G0.Items[2].
			Assert.Equal(4, drop.ItemsList.Count);
			Assert.Null(drop.ItemsList[1].Item);
			// The press and release go to the drop-down's own non-public handlers, at x 20 and
			// five pixels below the third entry's Y.
			MouseEventArgs on = new MouseEventArgs(MouseButtons.Left, 1, 20, drop.ItemsList[2].Y + 5, 0);
			Call(drop, "OnMouseDown", on);
			Call(drop, "OnMouseUp", on);
			Assert.Same(g[0].Items[2], clicked);

			// A Container group's panel drops down and comes back when the drop-down closes.
			g[1].ContainerType = NavigationListContainerTypes.Container;
			list.SelectedIndexGroup = 1;
			list.Click(Center(screen.Bounds));
			Assert.NotSame(list, g[1].ItemsContainer.Parent);
			Assert.True(g[1].ItemsContainer.Visible);
			Assert.Equal(Point.Empty, g[1].ItemsContainer.Location);
			// Closing the drop-down gives the panel back to the list, hidden while the list stays
			// collapsed.
			screen.CloseDropDown();
			Application.DoEvents();
			Assert.Same(list, g[1].ItemsContainer.Parent);
			Assert.False(g[1].ItemsContainer.Visible);

			// Expanding again restores the 200 px width and shows the panel in the open group's
			// client area.
			list.Click(Center(list.NavigationModeCaption.CollapseButtonRect));
			Application.DoEvents();
			Assert.Equal(200, list.Width);
			Assert.True(g[1].ItemsContainer.Visible);
			Assert.Equal(g[1].ClientRectangle, g[1].ItemsContainer.Bounds);
		}

		[Fact]
		public void SplitterAndChevronMenuChangeTheDisplayedGroups()
		{
			TestList list = Show(NavigationListTypes.NavigationBar, 5, 1, 400);
			NLNavigationListGroupCollection g = list.Groups;
			// At 400 px all five captions fit, so five are displayed.
			Assert.Equal(5, list.NavigationModeDisplayedGroupCount);

			// The splitter snaps to the caption edge nearest the mouse: less than half a caption does nothing.
			Point p = Center(list.NavigationModeSplitter.Bounds);
			list.Down(p);
			// Captions are 30 px high here, so half a caption is 15 px. A 14 px drag leaves five
			// groups displayed, and 16 px crosses the midpoint and takes one off.
			list.Drag(new Point(p.X, p.Y + 14));
			Assert.Equal(5, list.NavigationModeDisplayedGroupCount);
			list.Drag(new Point(p.X, p.Y + 16));
			list.Up(new Point(p.X, p.Y + 16));
			Assert.Equal(4, list.NavigationModeDisplayedGroupCount);
			Assert.Equal(list.NavigationModeSplitter.Bounds.Bottom, g[0].CaptionRectangle.Top);
			// The group taken off the captions becomes an icon in the bottom panel.
			Assert.True(list.NavigationModeBottomPanel.Bounds.Contains(g[4].CaptionRectangle));

			// Chevron menu: Show fewer / Show more, the overflow groups, Add or Remove Group.
			list.Width = 60;
			NavigationBottomPanel panel = list.NavigationModeBottomPanel;
			ContextMenuStrip menu = Field<ContextMenuStrip>(panel, "PContextMenuStrip");
			list.Click(Center(panel.CustomButtonRect));
			// Entry 1 takes one caption off (4 to 3) and entry 0 puts it back (3 to 4). Each use
			// is preceded by a chevron click, as a user would open the menu.
			menu.Items[1].PerformClick();
			Assert.Equal(3, list.NavigationModeDisplayedGroupCount);
			list.Click(Center(panel.CustomButtonRect));
			menu.Items[0].PerformClick();
			Assert.Equal(4, list.NavigationModeDisplayedGroupCount);
			list.Click(Center(panel.CustomButtonRect));
			menu.Items[1].PerformClick();
			list.Click(Center(panel.CustomButtonRect));
			// Three captions, one icon (G3): G4 is listed after the separator.
			Assert.Equal("G4", menu.Items[4].Text);
			menu.Items[4].PerformClick();
			Assert.Equal(4, list.SelectedIndexGroup);
			list.Click(Center(panel.CustomButtonRect));
			((ToolStripMenuItem)menu.Items[2]).DropDownItems[0].PerformClick();
			Assert.False(g[0].Visible);
			Assert.Same(g[1], list.GetGroupAt(Center(g[1].CaptionRectangle)));
		}

		[Fact]
		public void StylesBackColorAndBorderChangeWhatIsDrawn()
		{
			TestList list = Show(NavigationListTypes.Navigator, 2, 1);
			list.VisualStyle = ControlVisualStyles.Standard;
			list.GroupStyle.CaptionBackgroundStyle.PaintType = PaintTypes.OneColor;
			list.GroupStyle.CaptionBackgroundStyle.SolidColor = Color.Red;
			list.GroupStyle.StateStyles.HoverStyle.CaptionBackgroundSolidColor = Color.Blue;
			list.ItemStyle.ButtonItemStyle.BackgroundStyle.PaintType = PaintTypes.OneColor;
			list.ItemStyle.ButtonItemStyle.BackgroundStyle.SolidColor = Color.Lime;
			list.BackColor = Color.Yellow;
			list.BorderColor = Color.Magenta;
			NLNavigationListGroup g1 = list.Groups[1];
			// Both points lie four pixels below a top edge and near the right side of the list.
			Point caption = new Point(g1.CaptionRectangle.Right - 6, g1.CaptionRectangle.Top + 4);
			Point item = new Point(190, list.Groups[0].Items[0].Bounds.Top + 4);

			Assert.Equal(Color.Red.ToArgb(), Pixel(list, caption).ToArgb());
			Assert.Equal(Color.Lime.ToArgb(), Pixel(list, item).ToArgb());
			// Column 0 is the border, drawn in BorderColor. x 10 at y 200 is open area showing
			// BackColor.
			Assert.Equal(Color.Yellow.ToArgb(), Pixel(list, new Point(10, 200)).ToArgb());
			Assert.Equal(Color.Magenta.ToArgb(), Pixel(list, new Point(0, 200)).ToArgb());
			list.Move(caption);
			// Hovering the caption switches it to the hover colour set in the state styles.
			Assert.Equal(Color.Blue.ToArgb(), Pixel(list, caption).ToArgb());
			list.VisualStyle = ControlVisualStyles.Office2007;
			// Office2007 does not use the Standard hover colour.
			Assert.NotEqual(Color.Blue.ToArgb(), Pixel(list, caption).ToArgb());
		}

		[Fact]
		public void StylesChangedOnlyInTheirSchemeOrSeparatorAreSaved()
		{
			// The designer saves a style when the list's ShouldSerialize says it differs from the default.
			NLNavigationList list = new NLNavigationList();
			PropertyDescriptor itemStyle = TypeDescriptor.GetProperties(list)["ItemStyle"];
			PropertyDescriptor groupStyle = TypeDescriptor.GetProperties(list)["GroupStyle"];
			// A new list saves neither style, nor the group style's background image style.
			Assert.False(itemStyle.ShouldSerializeValue(list));
			Assert.False(groupStyle.ShouldSerializeValue(list));
			Assert.False(TypeDescriptor.GetProperties(list.GroupStyle)["ClientBackgroundImageStyle"].ShouldSerializeValue(list.GroupStyle));

			// Changing only the button item style's scheme is enough for both ItemStyle and
			// ButtonItemStyle to be saved.
			list.ItemStyle.ButtonItemStyle.Office2007Scheme = Office2007Schemes.Black;
			Assert.True(itemStyle.ShouldSerializeValue(list));
			Assert.True(TypeDescriptor.GetProperties(list.ItemStyle)["ButtonItemStyle"].ShouldSerializeValue(list.ItemStyle));
			list.ItemStyle.ButtonItemStyle.Office2007Scheme = Office2007Schemes.Blue;
			// After the scheme is set to Blue and the separator height is changed, ItemStyle is
			// still saved.
			list.ItemStyle.SeparatorItemStyle.Height = 9;
			Assert.True(itemStyle.ShouldSerializeValue(list));

			list.GroupStyle.Office2007Scheme = Office2007Schemes.Blue;
			Assert.True(groupStyle.ShouldSerializeValue(list));
		}

		[Fact]
		public void DesignSurfaceAddsSelectsAndDeletesGroupsAndItems()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				ISelectionService selection = (ISelectionService)surface.GetService(typeof(ISelectionService));
				// Mono's selection-frame painter handles only Controls and throws for groups and items: unhook it.
				Type frames = typeof(System.Windows.Forms.Design.ControlDesigner).Assembly.GetType("System.Windows.Forms.Design.IUISelectionService");
				object painter = frames == null ? null : surface.GetService(frames);
				if (painter != null)
					selection.SelectionChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), painter, "OnSelectionChanged");
				Control view = (Control)surface.View;
				view.Dock = DockStyle.Fill;
				MyForm.ClientSize = new Size(400, 500);
				MyForm.Controls.Add(view);
				MyForm.Show();
				TestList list = new TestList();
				list.Size = new Size(200, 400);
				// Adding the list to the container sites it, and adding it to the root form's
				// controls places it on the design view.
				host.Container.Add(list);
				((Form)host.RootComponent).Controls.Add(list);
				Application.DoEvents();

				// The verb adds a group with its panel, in one transaction each.
				int transactions = 0;
				// TransactionOpened fires once per opened transaction, so the count is compared
				// with the two invocations.
				host.TransactionOpened += delegate { transactions++; };
				DesignerVerb addGroup = host.GetDesigner(list).Verbs[0];
				Assert.Equal("Add Group", addGroup.Text);
				addGroup.Invoke();
				addGroup.Invoke();
				Assert.Equal(2, transactions);
				NLNavigationListGroup g1 = list.Groups[1];
				ListBarItemHost panel = g1.ItemsContainer;
				// The group's panel is sited as a component of its own.
				Assert.NotNull(panel.Site);

				// A caption click selects the group and opens it; a right click adds a button item.
				list.Click(Center(g1.CaptionRectangle));
				Assert.Same(g1, selection.PrimarySelection);
				Assert.Equal(1, list.SelectedIndexGroup);
				// The right press is sent through Down only. The menu is read from a private field
				// of the list, and its first entry is clicked.
				list.Down(Center(g1.CaptionRectangle), MouseButtons.Right);
				ContextMenuStrip menu = Field<ContextMenuStrip>(list, "PContextMenuStrip");
				Assert.Equal("Add ButtonItem", menu.Items[0].Text);
				menu.Items[0].PerformClick();
				NLNavigationListBaseItem item = g1.Items[0];
				Assert.NotNull(item.Site);
				list.Click(Center(item.Bounds));
				Assert.Same(item, selection.PrimarySelection);

				// Deleting the item, then the group, takes them (and the group's panel) out.
				host.DestroyComponent(item);
				Assert.Equal(0, g1.Items.Count);
				host.DestroyComponent(g1);
				Assert.Equal(1, list.Groups.Count);
				// Destroying the group also unsites its panel.
				Assert.Null(panel.Site);

				// The collection editors give new groups and items their owner and panel.
				NLNavigationListGroup added = (NLNavigationListGroup)host.CreateComponent(typeof(NLNavigationListGroup));
				// Commit writes back both the existing group and the new one, as an editor closing
				// with two entries would.
				new CommitEditor().Commit(list.Groups, list.Groups[0], added);
				Assert.Same(list, added.OwnerListBar);
				Assert.NotNull(added.ItemsContainer.Site);
				NLNavigationListButtonItem newItem = (NLNavigationListButtonItem)host.CreateComponent(typeof(NLNavigationListButtonItem));
				new CommitEditor().Commit(added.Items, newItem);
				// Opening the new group lays out its item before the item is hit-tested.
				list.Click(Center(added.CaptionRectangle));
				Assert.Same(added, newItem.OwnerGroup);
				Assert.Same(newItem, added.GetItemAt(Center(newItem.Bounds)));

				// Dragging the splitter tells the designer which property changed.
				string changed = null;
				((IComponentChangeService)host).ComponentChanged += delegate(object sender, ComponentChangedEventArgs e) { changed = e.Member == null ? null : e.Member.Name; };
				// The switch to NavigationBar gives the list a splitter. With two groups, a drag
				// of one 30 px caption takes the count from 2 to 1, and the designer hears it as a
				// change of NavigationModeDisplayedGroupCount.
				list.NavigationListType = NavigationListTypes.NavigationBar;
				Point p = Center(list.NavigationModeSplitter.Bounds);
				list.Down(p);
				list.Drag(new Point(p.X, p.Y + 30));
				list.Up(p);
				Assert.Equal(1, list.NavigationModeDisplayedGroupCount);
				Assert.Equal("NavigationModeDisplayedGroupCount", changed);

				// Deleting a group's panel deletes the group.
				host.DestroyComponent(added.ItemsContainer);
				// Destroying the group's panel takes the group out of the list and unsites it.
				Assert.Equal(-1, list.Groups.IndexOf(added));
				Assert.Null(added.Site);

				// Deleting the list lets go of its designer: the services no longer call it.
				object designer = host.GetDesigner(list);
				// Calls scans the delegate fields of the selection service and the host for a
				// handler bound to the designer. These handlers are present before the list is
				// destroyed and gone afterwards.
				Assert.True(Calls(selection, designer) && Calls(host, designer));
				host.DestroyComponent(list);
				Assert.False(Calls(selection, designer));
				Assert.False(Calls(host, designer));
			}
		}
	}
}
