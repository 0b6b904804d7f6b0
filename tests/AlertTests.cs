/*
 * Tests of NLAlert: one per job with the alerts really shown (each is a ToolStripDropDown at the
 * screen's working area; the user's mouse is the host control's protected On* handlers, called by
 * reflection), then the rules the jobs rest on (cell allocation when the cells fill up, the cancel
 * paths, button hit-testing by visual style).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own form, alert and empty
	/// log, and Dispose releases them when the test ends.
	/// </summary>
	public class AlertTests : IDisposable
	{
		/// <summary>
		/// Shown in the constructor, so a visible top-level window exists while the alerts open and
		/// close.
		/// </summary>
		private readonly Form MyForm = new Form();
		private readonly NLAlert MyAlert = new NLAlert();
		/// <summary>
		/// Tests compare this log with exact arrays, so an extra, missing or reordered event fails
		/// them as surely as a wrong one.
		/// </summary>
		private readonly List<string> MyLog = new List<string>();

		public AlertTests()
		{
			MyForm.Show();
			// Lets the form's pending show and paint messages run before the test body starts.
			Application.DoEvents();
			// Each handler writes the event name and the item's title; TitleButtonClick writes the
			// button text before the title, as in "TitleButtonClick Close Item".
			MyAlert.Opened += (s, e) => MyLog.Add("Opened " + e.Item.TitleText);
			MyAlert.Closed += (s, e) => MyLog.Add("Closed " + e.Item.TitleText);
			MyAlert.ContentClick += (s, e) => MyLog.Add("ContentClick " + e.Item.TitleText);
			MyAlert.TitleButtonClick += (s, e) => MyLog.Add("TitleButtonClick " + e.NLAlertButton.Text + " " + e.NLAlertItem.TitleText);
		}

		public void Dispose()
		{
			// The alert goes first, then the form that was shown for it.
			MyAlert.Dispose();
			MyForm.Dispose();
		}

		/// <summary>
		/// Builds an item whose description is derived from the title, adds it to Items without
		/// showing it, and defaults to no animation so a test need not wait for frames unless it
		/// asks for them.
		/// </summary>
		private NLAlertItem Add(string title, AlertAnimationTypes animation = AlertAnimationTypes.None)
		{
			NLAlertItem item = new NLAlertItem(title, "Description of " + title, null, null);
			item.AnimationType = animation;
			MyAlert.Items.Add(item);
			return item;
		}

		private static Rectangle ScreenBounds(NLAlertItem item)
		{
			// Converts the host's client rectangle to screen coordinates so it can be compared
			// with cells computed from the screen's working area.
			Control host = item.AlertHostControl;
			return host.RectangleToScreen(host.ClientRectangle);
		}

		private static Point CellOf(int column, int row, Size size)
		{
			// Cells are counted from the bottom-right corner of the working area of the screen
			// that holds the origin: columns go leftward, rows go upward. With a working area
			// ending at right 1920 and bottom 1040 and a 256×96 size, cell (0, 0) is at (1664,
			// 944), cell (0, 1) at (1664, 848) and cell (1, 0) at (1408, 944).
			Rectangle area = Screen.GetWorkingArea(Point.Empty);
			return new Point(area.Right - (column + 1) * size.Width, area.Bottom - (row + 1) * size.Height);
		}

		private static void Pump(int milliseconds)
		{
			// The condition never holds, so the wait does not end early and lasts the whole given
			// time.
			PumpUntil(() => false, milliseconds);
		}

		private static bool HasColor(Bitmap bitmap, Rectangle area, Color color)
		{
			// Compares ARGB values rather than Color structs, because Color equality also compares
			// names and a named color such as Color.Red never equals a pixel read back with
			// GetPixel.
			return Has(bitmap, area, c => c.ToArgb() == color.ToArgb());
		}

		private static bool Has(Bitmap bitmap, Rectangle area, Func<Color, bool> test)
		{
			// Scans column by column and stops at the first matching pixel; an empty area returns
			// false, and an area reaching outside the bitmap makes GetPixel throw.
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (test(bitmap.GetPixel(x, y)))
						return true;
			return false;
		}

		private static bool Dark(Color color)
		{
			// Opaque with a channel sum under 200: black or (60, 60, 60), which sums to 180,
			// counts; (70, 70, 70), which sums to 210, does not. Tests use it to find text and
			// glyph pixels.
			return color.A == 255 && color.R + color.G + color.B < 200;
		}

		/// <summary>The alert is on screen: its host control is in a visible drop-down.</summary>
		private static bool Shown(NLAlertItem item)
		{
			Control host = item.AlertHostControl;
			// A visible host alone is not enough: its top-level control must be a
			// ToolStripDropDown, and that drop-down must be visible too.
			return host.Visible && host.TopLevelControl is ToolStripDropDown && host.TopLevelControl.Visible;
		}

		/// <summary>The user's mouse over the alert: a protected handler of the host control.</summary>
		private static void Mouse(NLAlertItem item, string handler, Point point, MouseButtons buttons = MouseButtons.None)
		{
			// Finds Control's non-public instance method of the given name that takes one
			// MouseEventArgs and invokes it on the host, so the alert's own overrides run as they
			// would for a real event, with a click count of 1, no wheel delta and the point taken
			// in host client coordinates.
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
				.Invoke(item.AlertHostControl, new object[] { new MouseEventArgs(buttons, 1, point.X, point.Y, 0) });
		}

		/// <summary>
		/// The button goes into the alert's shared title button style, so tests add buttons before
		/// they show the item that should carry them.
		/// </summary>
		private NLAlertButton AddButton(string text, NLAlertButtonTypes type)
		{
			NLAlertButton button = new NLAlertButton();
			button.Text = text;
			button.ButtonType = type;
			MyAlert.AlertStyle.TitleButtonStyle.Buttons.Add(button);
			return button;
		}

		// J1
		[Fact]
		public void AlertMadeInCodeShowsItsItems()
		{
			// The first item is built with an initializer and the others with the constructor.
			// Inserting at 1 puts the second between the first and the third, and removing the
			// third leaves the list as [first, second].
			NLAlertItem first = new NLAlertItem { TitleText = "First", DescriptionText = "One", AutoCloseInterval = 0, Tag = 1 };
			NLAlertItem second = new NLAlertItem("Second", "Two", null, null);
			NLAlertItem third = new NLAlertItem("Third", "Three", null, null);
			MyAlert.Items.AddRange(new[] { first, third });
			MyAlert.Items.Insert(1, second);
			MyAlert.Items.Remove(third);

			// Only the second item is shown; the first stays hidden, which is why the log holds a
			// single Opened entry.
			MyAlert.Show(second);
			Application.DoEvents();

			Assert.Equal(new[] { first, second }, new[] { MyAlert.Items[0], MyAlert.Items[1] });
			Assert.Equal(2, MyAlert.Items.Count);
			Assert.True(Shown(second));
			// With the default 256×96 size, the alert takes the bottom-right cell.
			Assert.Equal(new Rectangle(CellOf(0, 0, new Size(256, 96)), new Size(256, 96)), ScreenBounds(second));
			Assert.Equal(new[] { "Opened Second" }, MyLog);
		}

		// J2
		[Fact]
		public void ShownAlertsStackUpwardFromTheBottomRightThenFillTheNextColumn()
		{
			// With 400-pixel alerts the test expects two to stack in the first column and the
			// third to start the next column, which needs a working area tall enough for two of
			// them but not for three.
			MyAlert.AlertStyle.Size = new Size(400, 400);
			NLAlertItem[] items = { Add("A"), Add("B"), Add("C") };

			foreach (NLAlertItem item in items)
				MyAlert.Show(item);
			Application.DoEvents();

			Size size = new Size(400, 400);
			Assert.Equal(new Rectangle(CellOf(0, 0, size), size), ScreenBounds(items[0]));
			Assert.Equal(new Rectangle(CellOf(0, 1, size), size), ScreenBounds(items[1]));
			Assert.Equal(new Rectangle(CellOf(1, 0, size), size), ScreenBounds(items[2]));
			// DisplayedAlerts keeps the order of showing, and the item shown last becomes the
			// active one.
			Assert.Equal(items, MyAlert.DisplayedAlerts);
			Assert.Same(items[2], MyAlert.ActiveItem);
		}

		[Fact]
		public void DefaultLookPaintsTitleAndBody()
		{
			NLAlertItem item = Add("Hello");
			MyAlert.Show(item);
			Application.DoEvents();

			using (Bitmap bitmap = Draw(item.AlertHostControl))
			{
				// One pixel lies in the title band and one near the bottom of the body; both must
				// be opaque and must differ, so the two areas are painted apart.
				Color title = bitmap.GetPixel(150, 6), body = bitmap.GetPixel(150, 90);
				Assert.Equal(255, title.A);
				Assert.Equal(255, body.A);
				Assert.NotEqual(title, body);
				// Dark pixels in the title band and in the description band stand for painted
				// text.
				Assert.True(Has(bitmap, new Rectangle(2, 2, 100, 20), Dark), "title text");
				Assert.True(Has(bitmap, new Rectangle(2, 30, 200, 60), Dark), "description text");
			}
		}

		// J3
		[Fact]
		public void ShowAtAPointPutsTheAlertThere()
		{
			NLAlertItem item = Add("Here");

			// The point is used as the screen location of the top-left corner instead of a cell,
			// and the size stays the default.
			MyAlert.Show(item, new Point(100, 50));
			Application.DoEvents();

			Assert.Equal(new Rectangle(100, 50, 256, 96), ScreenBounds(item));
			Assert.Equal(new[] { "Opened Here" }, MyLog);
		}

		// J4
		[Fact]
		public void CancelledOpeningShowsNothing()
		{
			NLAlertItem item = Add("No");
			// This handler cancels every opening.
			MyAlert.Opening += (s, e) => { MyLog.Add("Opening " + e.Item.TitleText); e.Cancel = true; };

			MyAlert.Show(item);
			// Both Show overloads go through Opening, so two Opening entries are logged and no
			// Opened entry is.
			MyAlert.Show(item, new Point(10, 10));
			Application.DoEvents();

			Assert.False(Shown(item));
			Assert.Empty(MyAlert.DisplayedAlerts);
			Assert.Equal(new[] { "Opening No", "Opening No" }, MyLog);
		}

		// J5
		[Theory]
		[InlineData(AlertAnimationTypes.Fade)]
		[InlineData(AlertAnimationTypes.BottomToTop)]
		[InlineData(AlertAnimationTypes.TopToBottom)]
		[InlineData(AlertAnimationTypes.LeftToRight)]
		[InlineData(AlertAnimationTypes.RightToLeft)]
		[InlineData(AlertAnimationTypes.None)]
		public void OpenAndCloseAnimateByAnimationType(AlertAnimationTypes animation)
		{
			// The host is taken before Show; it is the same control whose sizes are watched as the
			// animation runs.
			NLAlertItem item = Add("Moving", animation);
			Control host = item.AlertHostControl;
			MyAlert.Show(item);
			ToolStripDropDown dropDown = (ToolStripDropDown)host.TopLevelControl;
			Rectangle final = new Rectangle(CellOf(0, 0, new Size(256, 96)), new Size(256, 96));
			// The slides towards the top and the left start at the cell's bottom and right edges.
			Assert.True(animation != AlertAnimationTypes.BottomToTop || dropDown.Top > final.Bottom - 20);
			// Each check passes at once for any other animation type, and the 20-pixel margin
			// allows the slide to have moved a little before the check runs.
			Assert.True(animation != AlertAnimationTypes.RightToLeft || dropDown.Left > final.Right - 20);

			// Right after Show, a fade starts fully transparent, a slide starts with a small
			// height or width, and no animation shows full size at once; each animated case then
			// waits for its final value.
			switch (animation)
			{
				case AlertAnimationTypes.Fade:
					Assert.Equal(0.0, dropDown.Opacity);
					Assert.True(PumpUntil(() => dropDown.Opacity == 1.0));
					break;
				case AlertAnimationTypes.BottomToTop:
				case AlertAnimationTypes.TopToBottom:
					Assert.True(host.Height < 20);
					Assert.True(PumpUntil(() => host.Height == 96));
					break;
				case AlertAnimationTypes.LeftToRight:
				case AlertAnimationTypes.RightToLeft:
					Assert.True(host.Width < 20);
					Assert.True(PumpUntil(() => host.Width == 256));
					break;
				default:
					Assert.Equal(final.Size, host.Size);
					break;
			}
			// Gives the last animation step time to settle before the bounds are compared with the
			// final cell.
			Pump(50);
			Assert.Equal(final, ScreenBounds(item));

			item.Close();
			// With an animation, Close only starts the closing, so the alert stays shown and
			// listed until the animation ends.
			if (animation != AlertAnimationTypes.None)
			{
				Assert.True(Shown(item));
				Assert.Contains(item, MyAlert.DisplayedAlerts);
			}
			Assert.True(PumpUntil(() => !Shown(item)));
			Assert.Empty(MyAlert.DisplayedAlerts);
			// After closing, the host is back at full size, so a later Show starts from known
			// bounds.
			Assert.Equal(final.Size, host.Size);
		}

		// J5: an item of Items is shown again, and sits where it sat the first time.
		[Fact]
		public void ReshownAlertSitsWhereItSatTheFirstTime()
		{
			NLAlertItem item = Add("Again", AlertAnimationTypes.BottomToTop);
			Rectangle[] bounds = new Rectangle[2];
			// Each round waits for the slide to finish, records the bounds, closes, and waits
			// until the alert is hidden; the extra pumping lets the drop-down settle after opening
			// and after closing.
			for (int i = 0; i < 2; i++)
			{
				MyAlert.Show(item);
				Assert.True(PumpUntil(() => item.AlertHostControl.Height == 96));
				Pump(300);
				bounds[i] = ScreenBounds(item);
				item.Close();
				Assert.True(PumpUntil(() => !Shown(item)));
				Pump(300);
			}
			Assert.Equal(bounds[0], bounds[1]);
		}

		// J5, the drop-down container: shown again after a fading close, it fades in and stays open.
		[Fact]
		public void ADropDownContainerShownAgainAfterAFadingCloseOpensAgain()
		{
			NLAlertDropDownContainer container = new NLAlertDropDownContainer();
			int closed = 0;
			container.DropDownClosed += (s, e) => closed++;
			Panel panel = new Panel { Size = new Size(120, 80) };
			for (int i = 1; i <= 2; i++)
			{
				container.ShowDropDown(panel, new Point(200, 200), 255);
				// The type check guards the cast until the panel has been placed in a drop-down.
				Assert.True(PumpUntil(() => panel.TopLevelControl is ToolStripDropDown && ((ToolStripDropDown)panel.TopLevelControl).Opacity == 1.0), "open " + i);
				Pump(100);
				// While the container is open, the close count still equals the number of earlier
				// rounds, so a reopened drop-down is not closed by a fade left over from the last
				// close.
				Assert.Equal(i - 1, closed);
				container.CloseDropDown();
				Assert.True(PumpUntil(() => closed == i));
			}
			container.Dispose();
			panel.Dispose();
		}

		// J5, the drop-down container: a slide on closing only shrinks the control inside the place it was shown in.
		[Fact]
		public void ASlideOnClosingOnlyShrinksTheControlInPlace()
		{
			foreach (DropDownAnimationEffect effect in new[] { DropDownAnimationEffect.BottomToTop, DropDownAnimationEffect.TopToBottom,
				DropDownAnimationEffect.LeftToRight, DropDownAnimationEffect.RightToLeft })
			{
				NLAlertDropDownContainer container = new NLAlertDropDownContainer { AnimationType = DropDownAnimationType.OnClosing, AnimationEffect = effect };
				bool closed = false;
				container.DropDownClosed += (s, e) => closed = true;
				Panel panel = new Panel { Size = new Size(120, 80) };
				Rectangle shown = new Rectangle(200, 200, 120, 80);
				container.ShowDropDown(panel, shown.Location, 255);
				ToolStripDropDown dropDown = (ToolStripDropDown)panel.TopLevelControl;
				Pump(100);
				// Before closing, the drop-down's location plus the panel's size gives exactly the
				// rectangle it was shown in.
				Assert.Equal(shown, new Rectangle(dropDown.Location, panel.Size));

				List<Rectangle> seen = new List<Rectangle>();
				// Records every size the panel takes while the drop-down is visible; changes made
				// after it hides are not recorded.
				panel.SizeChanged += (s, e) => { if (dropDown.Visible) seen.Add(new Rectangle(dropDown.Location, panel.Size)); };
				container.CloseDropDown();
				Assert.True(PumpUntil(() => closed), effect.ToString());
				bool vertical = effect == DropDownAnimationEffect.BottomToTop || effect == DropDownAnimationEffect.TopToBottom;
				// At least one recorded frame must differ in size, which proves the slide actually
				// ran.
				Assert.Contains(seen, r => r.Size != shown.Size);
				foreach (Rectangle r in seen)
				{
					// Each frame stays inside the shown rectangle and keeps the dimension the
					// slide does not animate: width 120 for vertical slides and height 80 for
					// horizontal ones.
					Assert.True(shown.Contains(r), effect + " " + r);
					Assert.Equal(vertical ? shown.Width : shown.Height, vertical ? r.Width : r.Height);
				}
				container.Dispose();
				panel.Dispose();
			}
		}

		// J6
		[Fact]
		public void AutoCloseIntervalClosesTheAlertAndZeroNever()
		{
			NLAlertItem quick = Add("Quick");
			// The first item closes after 300 ms, while the second has an interval of 0 and never
			// closes on its own.
			quick.AutoCloseInterval = 300;
			NLAlertItem never = Add("Never");
			never.AutoCloseInterval = 0;

			MyAlert.Show(quick);
			MyAlert.Show(never);
			// At 150 ms the quick alert is still open, since its interval has not run out yet.
			Pump(150);
			Assert.True(Shown(quick));

			Assert.True(PumpUntil(() => !Shown(quick)));
			// The extra 400 ms after the quick alert closes show that the alert with interval 0
			// outlives it.
			Pump(400);
			Assert.True(Shown(never));
			Assert.Equal(new[] { never }, MyAlert.DisplayedAlerts);
			Assert.Equal(new[] { "Opened Quick", "Opened Never", "Closed Quick" }, MyLog);
		}

		// J7
		[Fact]
		public void CloseRaisesClosedOnceAndFreesTheCell()
		{
			NLAlertItem first = Add("First"), second = Add("Second"), third = Add("Third");
			MyAlert.Show(first);
			MyAlert.Show(second);
			Application.DoEvents();

			// The item is closed through the alert, then through itself, then through the alert
			// again; only one Closed is logged, so closing an item that is already hidden raises
			// nothing.
			MyAlert.Close(first);
			first.Close();
			MyAlert.Close(first);
			Application.DoEvents();
			// The third alert takes cell (0, 0), the one the first alert freed, rather than the
			// cell above the second alert.
			MyAlert.Show(third);
			Application.DoEvents();

			Assert.False(Shown(first));
			Assert.Equal(new[] { second, third }, MyAlert.DisplayedAlerts);
			Assert.Equal(ScreenBounds(third).Location, CellOf(0, 0, new Size(256, 96)));
			Assert.Equal(new[] { "Opened First", "Opened Second", "Closed First", "Opened Third" }, MyLog);
		}

		[Fact]
		public void RemovingADisplayedItemClosesItAndFreesItsCell()
		{
			NLAlertItem first = Add("First", AlertAnimationTypes.Fade), second = Add("Second");
			MyAlert.Show(first);
			Application.DoEvents();

			// Removing a shown item from Items closes it and raises Closed. The refresh and
			// drawing that follow must still work on the removed item's host.
			MyAlert.Items.Remove(first);
			first.AlertHostControl.Refresh();
			using (Draw(first.AlertHostControl)) { }
			MyAlert.Show(second);
			Application.DoEvents();

			Assert.False(Shown(first));
			Assert.Equal(new[] { second }, MyAlert.DisplayedAlerts);
			Assert.Equal(ScreenBounds(second).Location, CellOf(0, 0, new Size(256, 96)));
			Assert.Equal(new[] { "Opened First", "Closed First", "Opened Second" }, MyLog);
			// No longer the alert's: its control is not disposed with the alert.
			first.AlertHostControl.Dispose();
		}

		// J8
		[Fact]
		public void StandardAndCloseTitleButtonsRaiseTitleButtonClick()
		{
			NLAlertButton close = AddButton("Close", NLAlertButtonTypes.Close);
			NLAlertButton info = AddButton("Info", NLAlertButtonTypes.Standard);
			NLAlertItem item = Add("Item");
			MyAlert.Show(item);
			Application.DoEvents();
			// The close button's bounds must hold dark pixels, its painted mark.
			using (Bitmap bitmap = Draw(item.AlertHostControl))
				Assert.True(Has(bitmap, close.Bounds, Dark), "close mark");

			// Pressing a Standard button raises TitleButtonClick and leaves the alert shown.
			Mouse(item, "OnMouseDown", Center(info.Bounds), MouseButtons.Left);
			Assert.True(Shown(item));
			// For a Close button the log shows Closed before TitleButtonClick, so the alert is
			// already closed when the event is raised.
			Mouse(item, "OnMouseDown", Center(close.Bounds), MouseButtons.Left);
			Application.DoEvents();

			Assert.False(Shown(item));
			Assert.Empty(MyAlert.DisplayedAlerts);
			Assert.Equal(new[] { "Opened Item", "TitleButtonClick Info Item", "Closed Item", "TitleButtonClick Close Item" }, MyLog);
		}

		// J8, in a program: the drop-down the alert showed in is gone, and the program goes on at the next click.
		[Fact]
		public void UnderApplicationRunAClickAfterTheCloseButtonClosedTheAlertLeavesTheProgramRunning()
		{
			NLAlertButton close = AddButton("Close", NLAlertButtonTypes.Close);
			NLAlertItem item = Add("Item");
			// An interval of 0 keeps any timer from closing the alert before the clicks.
			item.AutoCloseInterval = 0;
			// The form is placed at the origin with a known client size, so the point (150, 100)
			// lies inside it.
			Form form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(300, 200) };
			// The steps run in order under the form: show the alert, click its close button, then
			// click the middle of the form after the alert is gone.
			Run(form,
				() => MyAlert.Show(item),
				() => Click(item.AlertHostControl.PointToScreen(Center(close.Bounds))),
				() => Click(form.PointToScreen(new Point(150, 100))));
			Assert.Equal(new[] { "Opened Item", "Closed Item", "TitleButtonClick Close Item" }, MyLog);
		}

		[Fact]
		public void DropDownButtonShowsItsControlOrMenuAndASecondClickHidesIt()
		{
			NLAlertButton panelButton = AddButton("Panel", NLAlertButtonTypes.DropDown);
			Panel panel = new Panel { Size = new Size(120, 80) };
			panelButton.DropDownControl = panel;
			NLAlertButton menuButton = AddButton("Menu", NLAlertButtonTypes.DropDown);
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Entry");
			menuButton.DropDownContextMenuStrip = menu;
			NLAlertItem item = Add("Item");
			MyAlert.Show(item);
			Application.DoEvents();
			using (Bitmap bitmap = Draw(item.AlertHostControl))
				Assert.True(Has(bitmap, panelButton.Bounds, Dark), "drop-down arrow");

			// The first press opens the panel; a move over the button comes between the two
			// presses, as it would with a real pointer, and the second press closes it again.
			Mouse(item, "OnMouseDown", Center(panelButton.Bounds), MouseButtons.Left);
			Assert.True(PumpUntil(() => panel.Visible));
			Mouse(item, "OnMouseMove", Center(panelButton.Bounds));
			Mouse(item, "OnMouseDown", Center(panelButton.Bounds), MouseButtons.Left);
			// Closing takes the panel out of its drop-down, so the wait is for it to lose its
			// parent.
			Assert.True(PumpUntil(() => panel.Parent == null));

			Mouse(item, "OnMouseDown", Center(menuButton.Bounds), MouseButtons.Left);
			Assert.True(PumpUntil(() => menu.Visible));
			Mouse(item, "OnMouseMove", Center(menuButton.Bounds));
			Mouse(item, "OnMouseDown", Center(menuButton.Bounds), MouseButtons.Left);
			Assert.True(PumpUntil(() => !menu.Visible));

			// Drop-down buttons raise no TitleButtonClick and leave the alert open.
			Assert.Equal(new[] { "Opened Item" }, MyLog);
			panel.Dispose();
			menu.Dispose();
		}

		[Fact]
		public void TitleButtonHasHoverAndPressedLooksItsCursorAndItsToolTip()
		{
			// The empty text keeps the sampled pixel on plain background colour, so normal, hover
			// and pressed show as lime, red and blue.
			NLAlertButton button = AddButton("", NLAlertButtonTypes.Standard);
			button.BackgroundStyle.PaintType = PaintTypes.Solid;
			button.BackgroundStyle.SolidColor = Color.Lime;
			button.StateStyles.HoverStyle.BackgroundSolidColor = Color.Red;
			button.StateStyles.PressedStyle.BackgroundSolidColor = Color.Blue;
			button.Cursor = Cursors.Help;
			KRichToolTip toolTip = new KRichToolTip();
			KRichToolTipItem tip = new KRichToolTipItem();
			tip.HeaderText = "Help";
			toolTip.SetRichToolTip(button, tip);
			NLAlertItem item = Add("Item");
			MyAlert.Show(item);
			Application.DoEvents();
			// Redraws the host on each call and samples a pixel 3 pixels in from the button's
			// corner.
			Func<Color> face = () => { using (Bitmap b = Draw(item.AlertHostControl)) return b.GetPixel(button.Bounds.X + 3, button.Bounds.Y + 3); };

			Assert.Equal(Color.Lime.ToArgb(), face().ToArgb());
			Mouse(item, "OnMouseMove", Center(button.Bounds));
			Assert.Equal(Color.Red.ToArgb(), face().ToArgb());
			Assert.Equal(Cursors.Help, item.AlertHostControl.Cursor);
			Assert.True(PumpUntil(() => tip.IsShown));
			// Pressing switches the button to the pressed colour and hides the tool tip that
			// hovering brought up.
			Mouse(item, "OnMouseDown", Center(button.Bounds), MouseButtons.Left);
			Assert.Equal(Color.Blue.ToArgb(), face().ToArgb());
			Assert.False(tip.IsShown);
			// A move to a point in the body, away from the button, restores the normal colour.
			Mouse(item, "OnMouseMove", new Point(10, 60));
			Assert.Equal(Color.Lime.ToArgb(), face().ToArgb());
			toolTip.Dispose();
		}

		// J9
		[Fact]
		public void ContentClickSetsActiveItemAndHoverShowsCursorAndHoverText()
		{
			MyAlert.AlertStyle.StateStyles.HoverStyle.TextForeColor = Color.Red;
			NLAlertItem first = Add("First"), second = Add("Second");
			MyAlert.Show(first);
			MyAlert.Show(second);
			Application.DoEvents();
			// The description band, where the hover text colour must appear only while the pointer
			// is over the content.
			Rectangle description = new Rectangle(0, 30, 256, 60);
			Assert.False(HasColor(Draw(first.AlertHostControl), description, Color.Red));

			Mouse(first, "OnMouseMove", new Point(100, 60));
			Assert.Equal(MyAlert.AlertStyle.ContentCursor, first.AlertHostControl.Cursor);
			Assert.True(HasColor(Draw(first.AlertHostControl), description, Color.Red));
			// A left click in the title band and a right click on the content raise no
			// ContentClick and leave the active item at the second alert, the one shown last.
			Mouse(first, "OnMouseClick", new Point(100, 10), MouseButtons.Left);
			Mouse(first, "OnMouseClick", new Point(100, 60), MouseButtons.Right);
			Assert.Same(second, MyAlert.ActiveItem);
			// Only a left click on the content raises ContentClick and makes the clicked item
			// active.
			Mouse(first, "OnMouseClick", new Point(100, 60), MouseButtons.Left);

			Assert.Same(first, MyAlert.ActiveItem);
			Assert.Equal(new[] { "Opened First", "Opened Second", "ContentClick First" }, MyLog);
		}

		// J10
		[Fact]
		public void AlertStyleChangesRepaintAnOpenAlert()
		{
			NLAlertItem item = Add("Styled");
			item.ForegroundImage.Image = Square(Color.Magenta);
			MyAlert.Show(item);
			Application.DoEvents();
			Control host = item.AlertHostControl;
			// The bottom-left corner of the alert; the magenta image is not painted there until
			// its alignment is changed below.
			Rectangle bottom = new Rectangle(0, 70, 40, 24);
			Assert.False(HasColor(Draw(host), bottom, Color.Magenta));
			int invalidated = 0;
			// Five style setters follow, and at least five invalidations of the open host are
			// expected from them.
			host.Invalidated += (s, e) => invalidated++;

			MyAlert.AlertStyle.VisualStyle = ControlVisualStyles.Standard;
			MyAlert.AlertStyle.BackgroundStyle.PaintType = PaintTypes.Solid;
			MyAlert.AlertStyle.BackgroundStyle.SolidColor = Color.Red;
			MyAlert.AlertStyle.DescriptionTextStyle.ForeColor = Color.Blue;
			MyAlert.AlertStyle.ForegroundImageStyle.ImageAlign = ContentAlignment.BottomLeft;
			Assert.True(invalidated >= 5);
			using (Bitmap bitmap = Draw(host))
			{
				// The body is painted in the new red background, while the title band at (250, 10)
				// is not, as long as the title is visible.
				AssertColor(Color.Red, bitmap, 250, 90);
				Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(250, 10).ToArgb());
				Assert.True(HasColor(bitmap, new Rectangle(0, 30, 256, 60), Color.Blue));
				Assert.True(HasColor(bitmap, bottom, Color.Magenta));
			}

			// Hiding the title and resizing both apply to the open alert: the host takes the new
			// size, and the red background now reaches the top band.
			MyAlert.AlertStyle.TitleVisible = false;
			MyAlert.AlertStyle.Size = new Size(300, 120);
			Application.DoEvents();
			Assert.Equal(new Size(300, 120), host.Size);
			using (Bitmap bitmap = Draw(host))
				AssertColor(Color.Red, bitmap, 250, 10);
		}

		// J11
		[Fact]
		public void SaveStyleAndLoadStyleRoundTripThroughEveryKindOfStore()
		{
			// Three alert properties and three button properties are changed from their defaults;
			// each store saves both objects and loads them into fresh ones.
			MyAlert.AlertStyle.TitleHeight = 30;
			MyAlert.AlertStyle.VisualStyle = ControlVisualStyles.Office2003;
			MyAlert.AlertStyle.BackgroundStyle.SolidColor = Color.Red;
			NLAlertButton button = new NLAlertButton { ButtonType = NLAlertButtonTypes.DropDown, VisualStyle = EditorButtonVisualStyles.Office2007, BorderColor = Color.Green };
			string file = Path.GetTempFileName();
			// The four stores are a file path, an XML writer and reader, a text writer and reader,
			// and a memory stream. The one temporary file holds the alert's style until it is
			// loaded and only then the button's.
			List<Action<NLAlert, NLAlertButton>> stores = new List<Action<NLAlert, NLAlertButton>>
			{
				(a, b) => { MyAlert.SaveStyle(file); a.LoadStyle(file); button.SaveStyle(file); b.LoadStyle(file); },
				(a, b) => {
					StringWriter text = new StringWriter();
					using (XmlWriter writer = XmlWriter.Create(text)) MyAlert.SaveStyle(writer);
					a.LoadStyle(XmlReader.Create(new StringReader(text.ToString())));
					text = new StringWriter();
					using (XmlWriter writer = XmlWriter.Create(text)) button.SaveStyle(writer);
					b.LoadStyle(XmlReader.Create(new StringReader(text.ToString()))); },
				(a, b) => {
					StringWriter text = new StringWriter(); MyAlert.SaveStyle(text); a.LoadStyle(new StringReader(text.ToString()));
					text = new StringWriter(); button.SaveStyle(text); b.LoadStyle(new StringReader(text.ToString())); },
				(a, b) => {
					// Rewinding to 0 makes the load read from the start of what was just written,
					// not from its end.
					MemoryStream stream = new MemoryStream(); MyAlert.SaveStyle(stream); stream.Position = 0; a.LoadStyle(stream);
					stream = new MemoryStream(); button.SaveStyle(stream); stream.Position = 0; b.LoadStyle(stream); },
			};

			foreach (Action<NLAlert, NLAlertButton> store in stores)
			{
				// Fresh instances for each store ensure no value carries over from the previous
				// store.
				using (NLAlert loaded = new NLAlert())
				using (NLAlertButton loadedButton = new NLAlertButton())
				{
					store(loaded, loadedButton);
					Assert.Equal(30, loaded.AlertStyle.TitleHeight);
					Assert.Equal(ControlVisualStyles.Office2003, loaded.AlertStyle.VisualStyle);
					Assert.Equal(Color.Red.ToArgb(), loaded.AlertStyle.BackgroundStyle.SolidColor.ToArgb());
					Assert.Equal(NLAlertButtonTypes.DropDown, loadedButton.ButtonType);
					Assert.Equal(EditorButtonVisualStyles.Office2007, loadedButton.VisualStyle);
					Assert.Equal(Color.Green.ToArgb(), loadedButton.BorderColor.ToArgb());
				}
			}
			File.Delete(file);
		}

		// J11, for the designer: an AlertStyle changed only in its Office2007Scheme is written.
		[Fact]
		public void AnAlertStyleChangedOnlyInItsOffice2007SchemeIsSerialized()
		{
			// The designer's check reports nothing to write for an untouched style and something
			// to write once only the scheme has changed.
			System.ComponentModel.PropertyDescriptor style = System.ComponentModel.TypeDescriptor.GetProperties(MyAlert)["AlertStyle"];
			Assert.False(style.ShouldSerializeValue(MyAlert));
			MyAlert.AlertStyle.Office2007Scheme = Office2007Schemes.Blue;
			Assert.True(style.ShouldSerializeValue(MyAlert));
		}

		[Fact]
		public void DisposingTheStyleManagerReleasesTheAlertAndItsButton()
		{
			KStyleManager manager = new KStyleManager();
			NLAlertButton button = new NLAlertButton();

			MyAlert.StyleManager = manager;
			button.StyleManager = manager;
			// Disposing the manager clears its reference from both the alert and the button.
			manager.Dispose();
			Assert.Null(MyAlert.StyleManager);
			Assert.Null(button.StyleManager);
		}

		// J12
		[Fact]
		public void OnADesignSurfaceTheAlertSitsInTheTrayAndItsButtonsTakeTheTwelvePresets()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				// The alert is added to the surface's container under a designer name.
				host.Container.Add(MyAlert, "nlAlert1");
				NLAlertButton button = (NLAlertButton)host.CreateComponent(typeof(NLAlertButton));
				MyAlert.AlertStyle.TitleButtonStyle.Buttons.Add(button);

				Assert.IsType<Design.NLAlertDesigner>(host.GetDesigner(MyAlert));
				// Its designer is not a control designer, so the alert is placed in the component
				// tray rather than on the form.
				Assert.False(host.GetDesigner(MyAlert) is System.Windows.Forms.Design.ControlDesigner);
				Assert.IsType<Design.NLAlertButtonDesigner>(host.GetDesigner(button));

				// The button's quick-access menu, opened by its designer verb, lists the presets.
				Design.NLAlertButtonDesigner designer = (Design.NLAlertButtonDesigner)host.GetDesigner(button);
				Assert.Equal("Quick Access Menu...", designer.Verbs[0].Text);
				ToolStripMenuItem style = (ToolStripMenuItem)QuickAccessMenu(host, button, true).Items["MnStyle"];
				List<ToolStripItem> presets = new List<ToolStripItem>();
				// The presets are the entries of the MnOffice2007Style submenu plus the other menu
				// items of the style menu, twelve in all.
				foreach (ToolStripItem item in ((ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"]).DropDownItems)
					presets.Add(item);
				foreach (ToolStripItem item in style.DropDownItems)
					if (item is ToolStripMenuItem && item.Name != "MnOffice2007Style")
						presets.Add(item);
				Assert.Equal(12, presets.Count);

				HashSet<string> looks = new HashSet<string>();
				// Each preset must be available, and clicking it must give the button a border and
				// gradient colour combination that no other preset gives; after the loop the
				// button keeps the colours of the last preset.
				foreach (ToolStripItem preset in presets)
				{
					Assert.True(preset.Available, preset.Name);
					preset.PerformClick();
					looks.Add(button.BorderColor.ToArgb() + " " + button.BackgroundStyle.GradientStartColor.ToArgb() + " " + button.BackgroundStyle.GradientEndColor.ToArgb());
				}
				Assert.Equal(12, looks.Count);
				Assert.Equal(Color.FromArgb(70, 136, 50).ToArgb(), button.BorderColor.ToArgb());
				// Removed before the surface is disposed, so the surface's container no longer
				// holds the alert, which the test's Dispose still disposes.
				host.Container.Remove(MyAlert);
			}
		}

		// Rules: cells
		[Fact]
		public void FullCellsTakeTheAlertWithTheFewestAlertsAndAFreedCellIsReused()
		{
			// The expected positions need a working area that holds exactly two columns and two
			// rows of these cells.
			Size size = new Size(640, 512);
			MyAlert.AlertStyle.Size = size;
			List<NLAlertItem> items = new List<NLAlertItem>();
			for (int i = 0; i < 6; i++)
				items.Add(Add("Item" + i));

			for (int i = 0; i < 5; i++)
				MyAlert.Show(items[i]);
			Application.DoEvents();
			// Checked before closing: the second alert sits in cell (0, 1).
			Assert.Equal(CellOf(0, 1, size), ScreenBounds(items[1]).Location);
			MyAlert.Close(items[1]);
			// With all four cells full, the fifth alert went back to cell (0, 0); closing the
			// second frees (0, 1), and the sixth alert takes that freed cell.
			MyAlert.Show(items[5]);
			Application.DoEvents();

			Assert.Equal(CellOf(0, 0, size), ScreenBounds(items[0]).Location);
			Assert.Equal(CellOf(1, 0, size), ScreenBounds(items[2]).Location);
			Assert.Equal(CellOf(1, 1, size), ScreenBounds(items[3]).Location);
			Assert.Equal(CellOf(0, 0, size), ScreenBounds(items[4]).Location);
			Assert.Equal(CellOf(0, 1, size), ScreenBounds(items[5]).Location);
		}

		// Rules: cancel paths
		[Fact]
		public void OpeningIsAskedOnlyForAHiddenAlertAndACancelledOneTakesNoCell()
		{
			NLAlertItem refused = Add("Refused"), shown = Add("Shown");
			// Only the refused item is cancelled; every opening is still logged.
			MyAlert.Opening += (s, e) => { MyLog.Add("Opening " + e.Item.TitleText); e.Cancel = e.Item == refused; };

			MyAlert.Show(refused);
			MyAlert.Show(shown);
			// Showing an alert that is already shown, with or without a point, raises no Opening
			// and does not move it. The cancelled alert took no cell, so the shown alert sits in
			// cell (0, 0).
			MyAlert.Show(shown);
			MyAlert.Show(shown, new Point(5, 5));
			Application.DoEvents();

			Assert.Equal(CellOf(0, 0, new Size(256, 96)), ScreenBounds(shown).Location);
			Assert.Equal(new[] { "Opening Refused", "Opening Shown", "Opened Shown" }, MyLog);
		}

		// Rules: hit-testing by visual style
		[Theory]
		[InlineData(EditorButtonVisualStyles.System)]
		[InlineData(EditorButtonVisualStyles.Standard)]
		[InlineData(EditorButtonVisualStyles.Office2003)]
		[InlineData(EditorButtonVisualStyles.Office2007)]
		public void TitleButtonIsHitByItsShapeInEveryVisualStyle(EditorButtonVisualStyles style)
		{
			NLAlertButton button = AddButton("Go", NLAlertButtonTypes.Standard);
			button.VisualStyle = style;
			button.BorderType = BorderTypes.Single;
			// A fixed 40×20 button makes a press 3 pixels left of its bounds a clear miss in every
			// style.
			MyAlert.AlertStyle.TitleButtonStyle.ButtonSize = new Size(40, 20);
			NLAlertItem item = Add("Item");
			MyAlert.Show(item);
			Application.DoEvents();
			// The host is drawn once before the presses, as a shown alert would be.
			using (Draw(item.AlertHostControl)) { }

			// The press outside the button raises nothing, and the press at its centre raises a
			// single TitleButtonClick.
			Mouse(item, "OnMouseDown", new Point(button.Bounds.Left - 3, button.Bounds.Top + 5), MouseButtons.Left);
			Mouse(item, "OnMouseDown", Center(button.Bounds), MouseButtons.Left);

			Assert.Equal(new[] { "Opened Item", "TitleButtonClick Go Item" }, MyLog);
		}
	}
}
