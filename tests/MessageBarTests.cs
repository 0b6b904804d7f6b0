/*
 * Tests of NLMessageBar: one per job on a real Form (the user's mouse is the bar's protected On*
 * handlers, through a small subclass), then the rules the jobs rest on: the button layout for each
 * alignment and the hit-testing by the button's visual style.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so each test gets its own form and bar.
	/// Disposing the form also disposes the bar it holds as a child control.
	/// </summary>
	public class MessageBarTests : IDisposable
	{
		#region Helpers

		/// <summary>The bar with the user's mouse: the protected handlers, as Windows would call them.</summary>
		private class UserBar : NLMessageBar
		{
			/// <summary>
			/// MouseButtons.None with zero clicks makes this a plain hover move, while Down and Up
			/// each pass a single left click at the given point.
			/// </summary>
			public void Move(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
			public void Down(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
			public void Up(Point p) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
			public void Leave() { OnMouseLeave(EventArgs.Empty); }
		}

		private readonly Form MyForm = new Form { ClientSize = new Size(400, 200) };
		private readonly UserBar MyBar = new UserBar();
		/// <summary>
		/// Collects one "Text ButtonType" entry per ButtonClick, so a test can compare the whole
		/// click history, in order, in one assertion.
		/// </summary>
		private readonly List<string> MyLog = new List<string>();

		/// <summary>A 300x28 bar painted by its own styles: white, no border, black text.</summary>
		public MessageBarTests()
		{
			// The tests' expected bounds follow from this size and the 2 px margin. For example,
			// the first right-aligned 24 px button starts at 300 - 2 - 24 = 274 and buttons span y
			// 2 to 26.
			MyBar.SetBounds(0, 0, 300, 28);
			MyBar.VisualStyle = ControlVisualStyles.Default;
			// Fixing the border, background and text colour makes the pixel checks exact: any
			// point not covered by a button or text reads white.
			MyBar.BorderStyle.BorderType = BorderTypes.None;
			MyBar.BackgroundStyle.PaintType = PaintTypes.Solid;
			MyBar.BackgroundStyle.SolidColor = Color.White;
			MyBar.TextStyle.ForeColor = Color.Black;
			MyBar.ButtonClick += (s, e) => MyLog.Add(e.NLMessageBarButton.Text + " " + e.NLMessageBarButton.ButtonType);
			MyForm.Controls.Add(MyBar);
		}

		public void Dispose()
		{
			MyForm.Dispose();
		}

		private void Show()
		{
			// DoEvents lets the show messages run before any Bounds are read, and one draw, with
			// its bitmap discarded, runs a full paint before the first check.
			MyForm.Show();
			Application.DoEvents();
			Draw(MyBar).Dispose();
		}

		/// <summary>
		/// Giving each button its own solid face colour lets a sampled pixel tell which button was
		/// painted there and in which state.
		/// </summary>
		private NLMessageBarButton AddButton(string text, NLMessageBarButtonTypes type, Color face)
		{
			NLMessageBarButton button = new NLMessageBarButton { Text = text, ButtonType = type };
			button.BackgroundStyle.PaintType = PaintTypes.Solid;
			button.BackgroundStyle.SolidColor = face;
			MyBar.ButtonStyle.Buttons.Add(button);
			return button;
		}

		/// <summary>
		/// Samples 3 px in from the button's top-left corner, clear of its edge, so the colour read
		/// is the face painted for the button's current state.
		/// </summary>
		private Color Face(NLMessageBarButton button)
		{
			using (Bitmap bitmap = Draw(MyBar))
				return bitmap.GetPixel(button.Bounds.X + 3, button.Bounds.Y + 3);
		}

		#endregion

		#region Jobs

		[Fact]
		public void M1_TheBarShowsItsTextAndItsButtonsAlignedByButtonStyle()
		{
			MyBar.Text = "Pop-ups were blocked.";
			// Buttons are placed in the order added, from the right edge inward, so Close sits at
			// the far right.
			NLMessageBarButton close = AddButton("", NLMessageBarButtonTypes.Close, Color.Red);
			NLMessageBarButton more = AddButton("", NLMessageBarButtonTypes.DropDown, Color.Lime);
			NLMessageBarButton allow = AddButton("Allow", NLMessageBarButtonTypes.Standard, Color.Cyan);
			Show();

			// Inside the 2 px margin, from the right edge inward, 1 px apart; Close and DropDown are square.
			Assert.Equal(new Rectangle(274, 2, 24, 24), close.Bounds);
			// 249 = 274 - 1 - 24: DropDown is square too and sits one pixel left of Close.
			Assert.Equal(new Rectangle(249, 2, 24, 24), more.Bounds);
			// Allow ends at 249 - 1 = 248. Standard buttons are not square, so only their right
			// edge and a width above 24 are fixed.
			Assert.Equal(248, allow.Bounds.Right);
			Assert.True(allow.Bounds.Width > 24);
			using (Bitmap bitmap = Draw(MyBar))
			{
				AssertColor(Color.Red, bitmap, close.Bounds.X + 3, 5);
				AssertColor(Color.Lime, bitmap, more.Bounds.X + 3, 5);
				AssertColor(Color.Cyan, bitmap, allow.Bounds.X + 3, 5);
				// Counts dark pixels in the strip left of the buttons and inside the margin. On
				// the white background only the black text can make them, so the low threshold
				// needs the text present, not its exact shape.
				int dark = 0;
				for (int x = 2; x < allow.Bounds.Left; x++)
					for (int y = 2; y < 26; y++)
						if (bitmap.GetPixel(x, y).GetBrightness() < 0.4f)
							dark++;
				Assert.True(dark > 30, "the text is painted left of the buttons");
				// Row 1 lies in the 2 px margin, which with BorderType None shows the white
				// background.
				AssertColor(Color.White, bitmap, 150, 1);
			}
		}

		[Fact]
		public void M2_StandardReports_CloseHidesAndReports_DropDownOpensAndASecondPressCloses()
		{
			NLMessageBarButton close = AddButton("Close", NLMessageBarButtonTypes.Close, Color.Red);
			NLMessageBarButton panelButton = AddButton("Panel", NLMessageBarButtonTypes.DropDown, Color.Lime);
			NLMessageBarButton menuButton = AddButton("Menu", NLMessageBarButtonTypes.DropDown, Color.Lime);
			NLMessageBarButton ok = AddButton("OK", NLMessageBarButtonTypes.Standard, Color.Cyan);
			Panel panel = new Panel { Size = new Size(120, 80) };
			panelButton.DropDownControl = panel;
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Entry");
			menuButton.DropDownContextMenuStrip = menu;
			Show();

			// A press and release over OK logs it exactly once.
			MyBar.Down(Center(ok.Bounds));
			MyBar.Up(Center(ok.Bounds));
			Assert.Equal(new[] { "OK Standard" }, MyLog);

			MyBar.Down(Center(panelButton.Bounds));
			MyBar.Up(Center(panelButton.Bounds));
			// The panel's opening is awaited with PumpUntil rather than checked at once.
			Assert.True(PumpUntil(() => panel.Visible));
			// The open panel is right-aligned with its button: their right edges match in screen
			// coordinates.
			Assert.Equal(MyBar.RectangleToScreen(panelButton.Bounds).Right, panel.RectangleToScreen(panel.ClientRectangle).Right);
			// The button stays Pressed while its drop-down is open.
			Assert.Equal(ControlStates.Pressed, panelButton.MyControlState);
			// A second press closes the panel, which is seen as the panel losing its parent rather
			// than by Visible.
			MyBar.Down(Center(panelButton.Bounds));
			Assert.True(PumpUntil(() => panel.Parent == null));

			// A ContextMenuStrip drop-down opens on the press alone, without a release, and a
			// second press closes it.
			MyBar.Down(Center(menuButton.Bounds));
			Assert.True(PumpUntil(() => menu.Visible));
			MyBar.Down(Center(menuButton.Bounds));
			Assert.True(PumpUntil(() => !menu.Visible));
			// None of the drop-down presses raised ButtonClick: the log still holds only the OK
			// entry.
			Assert.Equal(new[] { "OK Standard" }, MyLog);

			// Close acts on the press, with no Up: the bar hides and the click is logged.
			MyBar.Down(Center(close.Bounds));
			Assert.False(MyBar.Visible);
			Assert.Equal(new[] { "OK Standard", "Close Close" }, MyLog);
			// The panel and menu belong to no form, so the test disposes them itself.
			menu.Dispose();
			panel.Dispose();
		}

		// M2, in a program: the press on the button closes the drop-down before the bar gets it.
		[Fact]
		public void M2_UnderApplicationRunASecondPressOnTheDropDownButtonClosesItsDropDown()
		{
			NLMessageBarButton panelButton = AddButton("Panel", NLMessageBarButtonTypes.DropDown, Color.Lime);
			Panel panel = new Panel { Size = new Size(120, 80) };
			panelButton.DropDownControl = panel;
			// Placing the form at the screen origin keeps the button's screen point fixed for the
			// clicks made in screen coordinates.
			MyForm.StartPosition = FormStartPosition.Manual;
			MyForm.Location = Point.Empty;
			List<bool> opened = new List<bool>();
			Run(MyForm,
				() => Click(MyBar.PointToScreen(Center(panelButton.Bounds))),
				() => opened.Add(panel.Parent != null),
				// A second press, not a double click
				() => Click(MyBar.PointToScreen(Center(panelButton.Bounds))),
				() => { opened.Add(panel.Parent != null); Click(MyForm.PointToScreen(new Point(200, 150))); },
				() => opened.Add(panel.Parent != null));
			// The panel is open after the first click, closed after the second click rather than
			// closed and reopened, and still closed after the click elsewhere on the form.
			Assert.Equal(new[] { true, false, false }, opened);
			panel.Dispose();
		}

		[Fact]
		public void M3_ButtonsHaveHoverAndPressedLooksByTheirVisualStyle()
		{
			NLMessageBarButton standard = AddButton("A", NLMessageBarButtonTypes.Standard, Color.Lime);
			standard.StateStyles.HoverStyle.BackgroundSolidColor = Color.Red;
			standard.StateStyles.PressedStyle.BackgroundSolidColor = Color.Blue;
			// The bar shows a button's Cursor while the mouse is over that button, and the default
			// cursor again after the mouse leaves.
			standard.Cursor = Cursors.Hand;
			NLMessageBarButton office = AddButton("B", NLMessageBarButtonTypes.Standard, Color.Lime);
			office.VisualStyle = EditorButtonVisualStyles.Office2007;
			Show();

			// Before any mouse move the face shows the solid colour that AddButton set.
			Assert.Equal(Color.Lime.ToArgb(), Face(standard).ToArgb());
			MyBar.Move(Center(standard.Bounds));
			Assert.Equal(Color.Red.ToArgb(), Face(standard).ToArgb());
			Assert.Equal(Cursors.Hand, MyBar.Cursor);
			MyBar.Down(Center(standard.Bounds));
			// Pressed overrides hover. Releasing over the button returns it to the hover colour,
			// not the normal one.
			Assert.Equal(Color.Blue.ToArgb(), Face(standard).ToArgb());
			MyBar.Up(Center(standard.Bounds));
			Assert.Equal(Color.Red.ToArgb(), Face(standard).ToArgb());

			// Office 2007 takes the Office colours of each state, not the button's own.
			Color normal = Face(office);
			Assert.NotEqual(Color.Lime.ToArgb(), normal.ToArgb());
			MyBar.Move(Center(office.Bounds));
			Color hover = Face(office);
			MyBar.Down(Center(office.Bounds));
			Color pressed = Face(office);
			// Three distinct colours show that each state of the Office button is painted
			// differently.
			Assert.Equal(3, new HashSet<int> { normal.ToArgb(), hover.ToArgb(), pressed.ToArgb() }.Count);
			// Moving and pressing over the Office button put the first button back to Normal: only
			// the button under the mouse has a hover or pressed state.
			Assert.Equal(ControlStates.Normal, standard.MyControlState);

			// Leaving the bar returns the pressed Office button to its normal look even without a
			// mouse-up, and restores the default cursor.
			MyBar.Leave();
			Assert.Equal(normal.ToArgb(), Face(office).ToArgb());
			Assert.Equal(Cursors.Default, MyBar.Cursor);
		}

		[Fact]
		public void M4_ButtonStyleRoundTripsThroughEveryStore_AndDisposingTheStyleManagerReleasesIt()
		{
			// The saved button sets its type, visual style, two colours and a nested hover colour,
			// so the round trip covers plain and nested style values.
			NLMessageBarButton button = new NLMessageBarButton { ButtonType = NLMessageBarButtonTypes.DropDown, VisualStyle = EditorButtonVisualStyles.Office2003, BorderColor = Color.Green, ForeColor = Color.Red };
			button.StateStyles.HoverStyle.BackgroundSolidColor = Color.Blue;
			string file = Path.GetTempFileName();
			// Each entry saves through one SaveStyle overload and loads a new button through the
			// matching LoadStyle overload: file path, XmlWriter/XmlReader, TextWriter/TextReader,
			// and Stream rewound to position 0 before loading.
			List<Func<NLMessageBarButton>> stores = new List<Func<NLMessageBarButton>>
			{
				() => { button.SaveStyle(file); NLMessageBarButton b = new NLMessageBarButton(); b.LoadStyle(file); return b; },
				() => {
					StringWriter text = new StringWriter();
					// Disposing the XmlWriter flushes it, so the StringWriter holds the complete
					// XML before it is read back.
					using (XmlWriter writer = XmlWriter.Create(text)) button.SaveStyle(writer);
					NLMessageBarButton b = new NLMessageBarButton(); b.LoadStyle(XmlReader.Create(new StringReader(text.ToString()))); return b; },
				() => { StringWriter text = new StringWriter(); button.SaveStyle(text); NLMessageBarButton b = new NLMessageBarButton(); b.LoadStyle(new StringReader(text.ToString())); return b; },
				() => { MemoryStream stream = new MemoryStream(); button.SaveStyle(stream); stream.Position = 0; NLMessageBarButton b = new NLMessageBarButton(); b.LoadStyle(stream); return b; },
			};
			foreach (Func<NLMessageBarButton> store in stores)
			{
				// Each loaded button is a separate object and is disposed after its checks.
				using (NLMessageBarButton loaded = store())
				{
					Assert.Equal(NLMessageBarButtonTypes.DropDown, loaded.ButtonType);
					Assert.Equal(EditorButtonVisualStyles.Office2003, loaded.VisualStyle);
					Assert.Equal(Color.Green.ToArgb(), loaded.BorderColor.ToArgb());
					Assert.Equal(Color.Red.ToArgb(), loaded.ForeColor.ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), loaded.StateStyles.HoverStyle.BackgroundSolidColor.ToArgb());
				}
			}
			File.Delete(file);

			// Disposing the style manager detaches it from the button that uses it, leaving
			// StyleManager null.
			KStyleManager manager = new KStyleManager();
			button.StyleManager = manager;
			manager.Dispose();
			Assert.Null(button.StyleManager);
		}

		[Fact]
		public void M5_OnADesignSurface_EditButtonsAddsAButton_EachPresetApplies_AndRemovingTheBarDestroysItsButtons()
		{
			// A DesignSurface with a Form root provides the designer host and services that the
			// forms designer supplies.
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				// Dropped as the toolbox does: sited, then its designer sets the defaults.
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLMessageBar bar = Drop(host, new NLMessageBar(), host.RootComponent);
				Assert.Same(host.RootComponent, bar.Parent);
				// The designer's defaults set all four sides of the border shape to None.
				Assert.Equal("None, None, None, None", bar.BorderStyle.BorderShape.ToString());

				Assert.IsType<Design.NLMessageBarDesigner>(host.GetDesigner(bar));
				// Adding one entry through the MnEditButtons editor yields one button, sited in
				// the host's container and given its own designer.
				ContextMenuStrip menu = QuickAccessMenu(host, bar);
				Assert.Contains("NLMessageBarButton", AddOneInTheEditor(menu, "MnEditButtons"));
				Assert.Equal(1, bar.ButtonStyle.Buttons.Count);
				NLMessageBarButton button = bar.ButtonStyle.Buttons[0];
				Assert.Same(host.Container, button.Site.Container);
				Assert.IsType<Design.NLMessageBarButtonDesigner>(host.GetDesigner(button));

				ToolStripMenuItem style = (ToolStripMenuItem)menu.Items["MnStyle"];
				ToolStripMenuItem office2007 = (ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"];
				// Each preset item is found by the name "Mn" + preset + "Style", under the Office
				// 2007 submenu for Office2007 presets and under the style menu otherwise, and is
				// clicked.
				foreach (string preset in Presets)
				{
					(preset.StartsWith("Office2007") ? office2007.DropDownItems : style.DropDownItems)["Mn" + preset + "Style"].PerformClick();
					XmlDocument xml = new XmlDocument();
					// The expected values come from the resource string "NLMessageBar_" + preset.
					// The scheme and border colour are checked only when that resource has them.
					xml.LoadXml(Properties.Resources.ResourceManager.GetString("NLMessageBar_" + preset));
					XmlElement values = (XmlElement)xml.DocumentElement.FirstChild;
					// Both sides carry the preset name, so a failure names the preset that did not
					// apply.
					Assert.Equal(preset + " " + values["VisualStyle"].InnerText, preset + " " + bar.VisualStyle);
					if (values["Office2007Scheme"] != null)
						Assert.Equal(values["Office2007Scheme"].InnerText, bar.Office2007Scheme.ToString());
					if (values["BorderStyle"] != null)
						Assert.Equal(values["BorderStyle"]["SolidColor"].InnerText, new ColorConverter().ConvertToInvariantString(bar.BorderStyle.SolidColor));
				}

				// Destroying the bar unsites its button and empties its collection, leaving only
				// the root form in the container.
				host.DestroyComponent(bar);
				Assert.Null(button.Site);
				Assert.Equal(0, bar.ButtonStyle.Buttons.Count);
				Assert.Equal(1, host.Container.Components.Count);
			}
		}

		#endregion

		#region Rules

		/// <summary>
		/// Worked numbers for the 300 px bar with 60 px buttons 1 px apart. Right-aligned, the
		/// first button is at 300 - 2 - 60 = 238 and the second at 238 - 1 - 60 = 177.
		/// Left-aligned, they are at 2 and 2 + 60 + 1 = 63. Right-to-left turns Right into the
		/// left-edge layout.
		/// </summary>
		[Theory]
		[InlineData(LeftRightAlignment.Right, RightToLeft.No, 238, 177)]
		[InlineData(LeftRightAlignment.Left, RightToLeft.No, 2, 63)]
		[InlineData(LeftRightAlignment.Right, RightToLeft.Yes, 2, 63)]
		public void ButtonsArePlacedFromTheAlignedEdgeInward_ButtonSizeHighAndCentred(LeftRightAlignment alignment, RightToLeft rightToLeft, int firstX, int secondX)
		{
			MyBar.ButtonStyle.ButtonAlignment = alignment;
			MyBar.ButtonStyle.ButtonSize = new Size(60, 20);
			MyBar.RightToLeft = rightToLeft;
			NLMessageBarButton first = AddButton("First", NLMessageBarButtonTypes.Standard, Color.Lime);
			NLMessageBarButton second = AddButton("", NLMessageBarButtonTypes.Close, Color.Lime);
			Show();

			// Y is 4 because 20 px high buttons are centred in the 28 px bar: (28 - 20) / 2.
			Assert.Equal(new Rectangle(firstX, 4, 60, 20), first.Bounds);
			Assert.Equal(new Rectangle(secondX, 4, 60, 20), second.Bounds);
		}

		[Fact]
		public void AButtonIsHitByItsRectangleForSystem_ByItsDrawnOutlineOtherwise_AndNeverWhenDisabled()
		{
			MyBar.ButtonStyle.ButtonAlignment = LeftRightAlignment.Left;
			// A 10 px gap keeps the buttons apart, so a point on one button's corner cannot fall
			// on a neighbour.
			MyBar.ButtonStyle.ButtonGap = 10;
			NLMessageBarButton system = AddButton("S", NLMessageBarButtonTypes.Standard, Color.Lime);
			system.VisualStyle = EditorButtonVisualStyles.System;
			NLMessageBarButton rounded = AddButton("R", NLMessageBarButtonTypes.Standard, Color.Lime);
			rounded.BorderType = BorderTypes.Single;
			NLMessageBarButton disabled = AddButton("D", NLMessageBarButtonTypes.Standard, Color.Lime);
			disabled.Enabled = false;
			Show();

			// Moves the mouse to the point and reads the state that the move gave the button.
			Func<NLMessageBarButton, Point, ControlStates> hover = (button, point) => { MyBar.Move(point); return button.MyControlState; };
			// The System style hit-tests its whole rectangle, so even the top-left corner hovers.
			Assert.Equal(ControlStates.Hover, hover(system, system.Bounds.Location));
			// A bordered button is hit by its drawn outline, which does not reach the rectangle's
			// corner: the corner leaves it Normal while its centre hovers.
			Assert.Equal(ControlStates.Normal, hover(rounded, rounded.Bounds.Location));
			Assert.Equal(ControlStates.Hover, hover(rounded, Center(rounded.Bounds)));
			// A disabled button stays Disabled under the mouse, and a press on it logs nothing.
			Assert.Equal(ControlStates.Disabled, hover(disabled, Center(disabled.Bounds)));
			MyBar.Down(Center(disabled.Bounds));
			Assert.Empty(MyLog);
		}

		#endregion
	}
}
