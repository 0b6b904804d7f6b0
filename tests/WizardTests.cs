/*
 * Tests of NLWizard: one per job on a real Form (the user's clicks are Button.PerformClick, Esc is the
 * form's ProcessDialogKey), then the rules the jobs rest on (cancel and redirect paths, button states).
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
	/// xUnit builds a new instance of this class for each test and calls Dispose after it, so every
	/// test starts from its own form. Show fills the fields below, and the designer-code test sets
	/// the wizard and Cancel button itself.
	/// </summary>
	public class WizardTests : IDisposable
	{
		private readonly Form MyForm = new Form();
		private NLWizard MyWizard;
		private NLWizardBasePage[] MyPages;
		private Button MyNext, MyBack, MyCancel;

		public WizardTests()
		{
			// Several expected bounds rest on this size. For example, the Cancel button's default
			// place (410, 323) is 15 pixels from the right edge (500 - 15 - 75) and 14 pixels from
			// the bottom (360 - 14 - 23).
			MyForm.ClientSize = new Size(500, 360);
		}

		public void Dispose()
		{
			// A finished or cancelled wizard closes the form, and the tests then find it disposed.
			// Such a form is skipped here.
			if (!MyForm.IsDisposed)
				MyForm.Dispose();
		}

		/// <summary>
		/// What the designer's generated code does: an intro page, two interior pages and a finish
		/// page, three buttons at the default places, the wizard added to the form, which is shown.
		/// </summary>
		private NLWizard Show(Control leftOfWizard = null)
		{
			MyWizard = new NLWizard();
			MyPages = new NLWizardBasePage[] {
				new NLWizardIntroductionPage { Text = "Welcome" },
				new NLWizardPage { Text = "Step one", DescriptionText = "The first step" },
				new NLWizardPage { Text = "Step two", DescriptionText = "The second step" },
				new NLWizardFinishPage { Text = "Done" } };
			// Pages gives the order that Next, Back and the Finish label follow. Adding the same
			// pages to Controls makes them child controls of the wizard, which can then be shown
			// and laid out.
			MyWizard.Pages.AddRange(MyPages);
			MyWizard.Controls.AddRange(MyPages);
			// The anchor keeps each button at a fixed distance from the bottom-right corner, so
			// the buttons follow the footer when the resize test grows the form to 640x420.
			MyNext = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			MyBack = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			MyCancel = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			MyWizard.Controls.AddRange(new Control[] { MyNext, MyBack, MyCancel });
			// The wizard is told which button has which role only after all three are its
			// children.
			MyWizard.NextFinishButton = MyNext;
			MyWizard.BackButton = MyBack;
			MyWizard.CancelButton = MyCancel;
			MyForm.Controls.Add(MyWizard);
			// The optional control is added after the wizard. The right-to-left test uses it to
			// put the wizard beside a 60-pixel panel instead of at the form's left edge.
			if (leftOfWizard != null)
				MyForm.Controls.Add(leftOfWizard);
			// This runs after the wizard is on the form and has its three buttons. In the resize
			// test's numbers, Cancel ends 15 pixels from the right, Next 10 pixels left of Cancel
			// (465 + 75 = 540) and Back 10 pixels left of Next (380 + 75 = 455).
			MyWizard.SetBoundsDefaultButtons();
			MyForm.Show();
			// DoEvents handles the pending layout and paint messages before any test asserts on
			// bounds or pixels.
			Application.DoEvents();
			return MyWizard;
		}

		/// <summary>
		/// Returns the one visible page, or null if none is visible. If two pages are visible at
		/// once, the test fails inside this method.
		/// </summary>
		private NLWizardBasePage Shown()
		{
			NLWizardBasePage shown = null;
			foreach (NLWizardBasePage page in MyPages)
				if (page.Visible)
				{
					Assert.Null(shown);
					shown = page;
				}
			return shown;
		}

		/// <summary>
		/// Compares pixel by pixel and stops at the first difference. Both bitmaps must cover the
		/// whole area, since GetPixel throws for a point outside the bitmap.
		/// </summary>
		private static bool SameArea(Bitmap a, Bitmap b, Rectangle area)
		{
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						return false;
			return true;
		}

		/// <summary>
		/// Tests call this after their own setup moves, so the log holds only the events of the
		/// action under test. Its handlers are attached before any handler a test adds later, so
		/// they run first.
		/// </summary>
		private List<string> LogEvents()
		{
			List<string> log = new List<string>();
			MyWizard.PageChanging += (s, e) => log.Add("Changing " + e.Page.Text + ">" + e.NewPage.Text);
			MyWizard.PageChanged += (s, e) => log.Add("Changed " + e.Page.Text);
			MyWizard.Finishing += (s, e) => log.Add("Finishing " + e.Page.Text);
			MyWizard.Finished += (s, e) => log.Add("Finished");
			MyWizard.Canceling += (s, e) => log.Add("Canceling " + e.Page.Text);
			MyWizard.Canceled += (s, e) => log.Add("Canceled");
			// The dialog result is read when the form closes, so a Closed entry shows both the
			// result and where the close fell between the wizard's own events.
			MyForm.FormClosed += (s, e) => log.Add("Closed " + MyForm.DialogResult);
			return log;
		}

		// W1
		[Fact]
		public void PlacedWizardFillsTheFormAndKeepsItsButtonsInTheFooter()
		{
			Show();
			// The form is resized after Show, so the bounds below prove that the layout follows a
			// resize and not just the first placement.
			MyForm.ClientSize = new Size(640, 420);
			Application.DoEvents();

			Assert.Equal(new Rectangle(0, 0, 640, 420), MyWizard.Bounds);
			Assert.Same(MyPages[0], Shown());
			// The introduction page starts at x = 195 and is 430 wide (640 - 195 - 15). The
			// interior page spans from 15 to 15 pixels short of the right edge (610 wide). Both
			// pages sit at y = 70 and are 290 high.
			Assert.Equal(new Rectangle(195, 70, 430, 290), MyPages[0].Bounds);
			Assert.Equal(new Rectangle(15, 70, 610, 290), MyPages[1].Bounds);
			Assert.Equal(new Rectangle(550, 383, 75, 23), MyCancel.Bounds);
			Assert.Equal(new Rectangle(465, 383, 75, 23), MyNext.Bounds);
			Assert.Equal(new Rectangle(380, 383, 75, 23), MyBack.Bounds);
		}

		// W2
		[Fact]
		public void NextAndBackWalkThePagesAndSetTheButtons()
		{
			Show();
			List<string> log = LogEvents();
			// On the first page there is nothing to go back to, so Back is disabled.
			Assert.False(MyBack.Enabled);

			MyNext.PerformClick();
			Assert.Same(MyPages[1], Shown());
			Assert.True(MyBack.Enabled);
			MyNext.PerformClick();
			MyNext.PerformClick();
			Assert.Same(MyPages[3], Shown());
			// On the last page the Next button's text switches to the finish label. The ampersand
			// marks the mnemonic letter.
			Assert.Equal("Fi&nish", MyNext.Text);

			MyBack.PerformClick();
			Assert.Same(MyPages[2], Shown());
			Assert.Equal("&Next >", MyNext.Text);
			// A direct jump raises the same Changing and Changed pair as a click does, as the last
			// two log entries show.
			MyWizard.ChangeToPage(MyPages[0]);
			Assert.Same(MyPages[0], Shown());
			Assert.False(MyBack.Enabled);
			Assert.Equal(new[] {
				"Changing Welcome>Step one", "Changed Step one",
				"Changing Step one>Step two", "Changed Step two",
				"Changing Step two>Done", "Changed Done",
				"Changing Done>Step two", "Changed Step two",
				"Changing Step two>Welcome", "Changed Welcome" }, log);
		}

		[Fact]
		public void PageChangingRedirectShowsAndReportsTheNewPage()
		{
			Show();
			List<string> log = LogEvents();
			// This handler is added after the logging handlers, so the first log entry still names
			// the original target, Step one. The second entry shows the page that was actually
			// reached.
			MyWizard.PageChanging += (s, e) => e.NewPage = MyPages[2];

			MyNext.PerformClick();

			Assert.Same(MyPages[2], Shown());
			Assert.Equal("Changed Step two", log[1]);
		}

		[Fact]
		public void CancelledPageChangingKeepsThePage()
		{
			Show();
			// The setup move happens before logging starts, so the log holds only the Back
			// attempt.
			MyWizard.ChangeToPage(MyPages[2]);
			List<string> log = LogEvents();
			MyWizard.PageChanging += (s, e) => e.Cancel = true;

			MyBack.PerformClick();

			Assert.Same(MyPages[2], Shown());
			// A cancelled change raises no Changed event.
			Assert.Equal(new[] { "Changing Step two>Step one" }, log);
		}

		// W3
		[Fact]
		public void FinishClosesTheFormWithOkBetweenFinishingAndFinished()
		{
			Show();
			MyWizard.ChangeToPage(MyPages[3]);
			List<string> log = LogEvents();

			// On the last page, Next acts as Finish.
			MyNext.PerformClick();

			// A modeless form that is shown and then closed is disposed, so this assertion shows
			// that the wizard closed the form.
			Assert.True(MyForm.IsDisposed);
			Assert.Equal(DialogResult.OK, MyForm.DialogResult);
			// The close comes after Finishing and before Finished.
			Assert.Equal(new[] { "Finishing Done", "Closed OK", "Finished" }, log);
		}

		[Fact]
		public void CancelledFinishingKeepsTheFormOpenWithoutAResult()
		{
			Show();
			MyWizard.ChangeToPage(MyPages[3]);
			List<string> log = LogEvents();
			MyWizard.Finishing += (s, e) => e.Cancel = true;

			MyNext.PerformClick();

			Assert.False(MyForm.IsDisposed);
			Assert.Equal(DialogResult.None, MyForm.DialogResult);
			// With Finishing cancelled, neither the close nor Finished follows.
			Assert.Equal(new[] { "Finishing Done" }, log);
		}

		[Fact]
		public void FinishKeepsTheFormOpenWhenFormCloseIsNotAllowed()
		{
			Show();
			MyWizard.AllowFinishCancelFormClose = false;
			MyWizard.ChangeToPage(MyPages[3]);
			List<string> log = LogEvents();

			MyNext.PerformClick();

			Assert.False(MyForm.IsDisposed);
			// Finished is still raised when the form is not allowed to close; only the close is
			// left out.
			Assert.Equal(new[] { "Finishing Done", "Finished" }, log);
		}

		// W4
		[Fact]
		public void EscapeCancelsAndClosesTheFormWithCancelBetweenCancelingAndCanceled()
		{
			Show();
			MyWizard.ChangeToPage(MyPages[1]);
			List<string> log = LogEvents();
			// The wizard has made its Cancel button the form's CancelButton, and that is what lets
			// the Escape key reach it.
			Assert.Same(MyCancel, MyForm.CancelButton);

			// ProcessDialogKey is protected, so it is called through reflection. With Escape, Form
			// clicks its CancelButton.
			typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(MyForm, new object[] { Keys.Escape });

			Assert.True(MyForm.IsDisposed);
			Assert.Equal(DialogResult.Cancel, MyForm.DialogResult);
			// Canceling names the page that was shown when the user cancelled, here the first
			// interior page.
			Assert.Equal(new[] { "Canceling Step one", "Closed Cancel", "Canceled" }, log);
		}

		[Fact]
		public void CancelledCancelingKeepsTheFormOpenWithoutAResult()
		{
			Show();
			List<string> log = LogEvents();
			MyWizard.Canceling += (s, e) => e.Cancel = true;

			MyCancel.PerformClick();

			Assert.False(MyForm.IsDisposed);
			Assert.Equal(DialogResult.None, MyForm.DialogResult);
			Assert.Equal(new[] { "Canceling Welcome" }, log);
		}

		// W5
		[Fact]
		public void ButtonTextsRelabelTheButtons()
		{
			Show();
			MyWizard.NextText = "Forward";
			MyWizard.BackText = "Backward";
			MyWizard.CancelText = "Stop";
			MyWizard.FinishText = "Complete";
			// The new texts show on the buttons at once, without a page change.
			Assert.Equal(new[] { "Forward", "Backward", "Stop" }, new[] { MyNext.Text, MyBack.Text, MyCancel.Text });

			MyWizard.ChangeToPage(MyPages[3]);
			Assert.Equal("Complete", MyNext.Text);

			// Without the finish page an interior page is the last one, and its button reads Finish.
			MyWizard.Pages.Remove(MyPages[3]);
			// While the button reads as Finish, a new NextText does not change it. A new
			// FinishText does.
			MyWizard.NextText = "Onward";
			Assert.Equal("Complete", MyNext.Text);
			MyWizard.FinishText = "End";
			Assert.Equal("End", MyNext.Text);
		}

		// W6
		[Fact]
		public void PageTextsAreDrawnInTheHeaderAndBesideTheBanner()
		{
			Show();
			// Index 0 is the introduction page, whose text sits beside the banner. Index 1 is an
			// interior page, whose text sits in the header.
			foreach (int index in new[] { 0, 1 })
			{
				NLWizardBasePage page = MyPages[index];
				MyWizard.ChangeToPage(page);
				string text = page.Text, description = page.DescriptionText;
				// Both texts are cleared to get a baseline picture with no text in the header
				// area.
				page.Text = page.DescriptionText = "";
				Application.DoEvents();
				using (Bitmap empty = Draw(MyWizard))
				{
					page.Text = text;
					Application.DoEvents();
					using (Bitmap titled = Draw(MyWizard))
					{
						// The description is set to a fixed text and not restored, since only a
						// change of pixels is checked.
						page.DescriptionText = "Some description";
						Application.DoEvents();
						using (Bitmap described = Draw(MyWizard))
						{
							// The area checked is the top 60 rows across the page's own width.
							// Each step, adding the title and then the description, must change
							// some pixel in it.
							Rectangle header = new Rectangle(page.Left, 0, page.Width, 60);
							Assert.False(SameArea(empty, titled, header));
							Assert.False(SameArea(titled, described, header));
						}
					}
				}
			}
		}

		// W7
		[Fact]
		public void WizardStyleSetsFooterDividerAndHeaderLooks()
		{
			Show();
			MyWizard.ChangeToPage(MyPages[1]);
			// The texts are cleared so that the sampled header pixel shows only the header
			// background.
			MyPages[1].Text = MyPages[1].DescriptionText = "";
			NLWizardStyle style = MyWizard.WizardStyle;
			style.FooterStyle.VisualStyle = ControlVisualStyles.Default;
			style.FooterStyle.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			style.FooterStyle.BackgroundStyle.SolidColor = Color.Red;
			style.VisualStyle = ControlVisualStyles.Default;
			style.DividerColor = Color.Lime;
			style.InteriorPageStyle.HeaderVisualStyle = ControlVisualStyles.Office2003;
			style.InteriorPageStyle.HeaderOffice2003Scheme = Office2003Schemes.Silver;
			style.InteriorPageStyle.HeaderHeight = 80;
			Application.DoEvents();

			// The page moves down with the taller header: its top is 90 here, 20 more than the 70
			// seen in the resize test.
			Assert.Equal(90, MyPages[1].Top);
			Color silver, royal;
			using (Bitmap reference = new Bitmap(500, 80))
			using (Graphics g = Graphics.FromImage(reference))
			{
				// Both schemes are painted into an off-screen bitmap to get the expected pixel at
				// (480, 40). The next assertion requires the two schemes to differ there, so a
				// match really shows the Silver scheme.
				new PaintStyle().PaintOffice2003(g, new Rectangle(0, 0, 500, 80), Office2003Schemes.Silver, ControlStates.Normal);
				silver = reference.GetPixel(480, 40);
				new PaintStyle().PaintOffice2003(g, new Rectangle(0, 0, 500, 80), Office2003Schemes.RoyalReal, ControlStates.Normal);
				royal = reference.GetPixel(480, 40);
			}
			Assert.NotEqual(royal, silver);
			using (Bitmap shot = Draw(MyWizard))
			{
				Assert.Equal(silver, shot.GetPixel(480, 40));
				// The divider is sampled at y = 80, just under the 80-pixel header, and at y =
				// 310. The red footer is sampled near the bottom-left corner.
				AssertColor(Color.Lime, shot, 250, 80);
				AssertColor(Color.Lime, shot, 250, 310);
				AssertColor(Color.Red, shot, 5, 340);
			}
		}

		[Fact]
		public void PageBackgroundStylesShowInsideThePages()
		{
			Show();
			NLWizardStyle style = MyWizard.WizardStyle;
			style.ExteriorPageStyle.VisualStyle = style.InteriorPageStyle.VisualStyle = ControlVisualStyles.Default;
			style.ExteriorPageStyle.BackgroundStyle.PaintType = style.InteriorPageStyle.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			style.ExteriorPageStyle.BackgroundStyle.SolidColor = Color.Lime;
			style.InteriorPageStyle.BackgroundStyle.SolidColor = Color.Yellow;
			// On the screen: DrawToBitmap leaves the pages, child controls, out.
			foreach (int index in new[] { 0, 1 })
			{
				MyWizard.ChangeToPage(MyPages[index]);
				Point inside = MyWizard.PointToScreen(Center(MyPages[index].Bounds));
				// Colors are compared as ARGB values, because Color equality also compares the
				// name: Color.Lime does not equal an unnamed color with the same channels.
				int expected = (index == 0 ? Color.Lime : Color.Yellow).ToArgb();
				using (Bitmap shot = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(shot))
					Assert.True(PumpUntil(() => { g.CopyFromScreen(inside, Point.Empty, shot.Size); return shot.GetPixel(0, 0).ToArgb() == expected; }));
			}
		}

		[Fact]
		public void EditingTheHeaderForegroundImageStyleRepaintsTheHeader()
		{
			Show();
			MyWizard.ChangeToPage(MyPages[1]);
			((NLWizardPage)MyPages[1]).HeaderForegroundImage.Image = Square(Color.Red);
			int red = Color.Red.ToArgb();
			using (Bitmap shot = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(shot))
			{
				// Samples one screen pixel in the header's top row, x pixels in from the wizard's
				// left edge.
				Func<int, bool> redAt = x => { g.CopyFromScreen(MyWizard.PointToScreen(new Point(x, 5)), Point.Empty, shot.Size); return shot.GetPixel(0, 0).ToArgb() == red; };
				Assert.True(PumpUntil(() => redAt(5)));

				// Only the image style is edited, not the image. The red pixel must then appear
				// near the right edge.
				MyWizard.WizardStyle.InteriorPageStyle.HeaderForegroundImageStyle.ImageAlign = ContentAlignment.TopRight;

				Assert.True(PumpUntil(() => redAt(MyWizard.Width - 5)));
			}
		}

		/// <summary>What the designer's code serializer asks, property by property, before it writes a setting.</summary>
		private static bool Serialized(object owner, params string[] path)
		{
			foreach (string name in path)
			{
				// If no property has this name, the collection gives null and the next call
				// throws, so a misspelt path fails the test.
				PropertyDescriptor property = TypeDescriptor.GetProperties(owner)[name];
				if (!property.ShouldSerializeValue(owner))
					return false;
				// The walk goes one level down to the property's value, so each level of the path
				// must itself report that it needs serializing.
				owner = property.GetValue(owner);
			}
			return true;
		}

		[Fact]
		public void AWizardStyleChangedOnlyInTheFooterHeightOrAForegroundImageStyleIsSerialized()
		{
			using (NLWizard footer = new NLWizard())
			using (NLWizard header = new NLWizard())
			using (NLWizard banner = new NLWizard())
			{
				// A wizard whose style has never been touched writes no WizardStyle setting.
				Assert.False(Serialized(footer, "WizardStyle"));

				// Each wizard gets exactly one nested change, so each assertion proves that this
				// single setting alone makes the whole chain serializable.
				footer.WizardStyle.FooterStyle.Height = 70;
				header.WizardStyle.InteriorPageStyle.HeaderForegroundImageStyle.ImageAlign = ContentAlignment.MiddleRight;
				banner.WizardStyle.ExteriorPageStyle.BannerForegroundImageStyle.ImageAlign = ContentAlignment.BottomLeft;

				Assert.True(Serialized(footer, "WizardStyle", "FooterStyle", "Height"));
				Assert.True(Serialized(header, "WizardStyle", "InteriorPageStyle", "HeaderForegroundImageStyle"));
				Assert.True(Serialized(banner, "WizardStyle", "ExteriorPageStyle", "BannerForegroundImageStyle"));
			}
		}

		// W8
		[Fact]
		public void RightToLeftMovesTheBannerAndMirrorsTheButtonsInTheWizard()
		{
			Show(new Panel { Dock = DockStyle.Left, Width = 60 });
			ExteriorBannerRed();
			// The right-to-left setting is placed on the wizard alone, not on the form.
			MyWizard.RightToLeft = RightToLeft.Yes;
			Application.DoEvents();

			// Cancel is mirrored to the left, 15 pixels in. Next follows at 100 (15 + 75 + 10) and
			// Back at 185 (100 + 75 + 10). The vertical place is unchanged: 323 = 360 - 14 - 23.
			Assert.Equal(new Rectangle(15, 323, 75, 23), MyCancel.Bounds);
			Assert.Equal(100, MyNext.Left);
			Assert.Equal(185, MyBack.Left);
			// The introduction page now starts at the left margin, because the banner has moved to
			// the right side.
			Assert.Equal(15, MyPages[0].Left);
			using (Bitmap shot = Draw(MyWizard))
			{
				AssertColor(Color.Red, shot, MyWizard.Width - 10, 100);
				Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(10, 100).ToArgb());
			}

			// After the form widens by 100 pixels, Cancel keeps its place at the left.
			MyForm.Width += 100;
			Application.DoEvents();
			Assert.Equal(15, MyCancel.Left);
		}

		/// <summary>
		/// The designer's code for a right-to-left wizard: the buttons at their saved, already mirrored
		/// places, then RightToLeft and the size, between BeginInit and EndInit.
		/// </summary>
		[Fact]
		public void RightToLeftLoadedFromDesignerCodeKeepsTheSavedButtonPlaces()
		{
			MyWizard = new NLWizard();
			MyWizard.BeginInit();
			MyWizard.SuspendLayout();
			// The saved bounds are already mirrored and anchored to the left. The assertion at the
			// end shows that setting RightToLeft during initialization does not mirror them a
			// second time.
			MyCancel = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Bounds = new Rectangle(15, 323, 75, 23) };
			MyWizard.Controls.Add(MyCancel);
			MyWizard.CancelButton = MyCancel;
			MyWizard.RightToLeft = RightToLeft.Yes;
			MyWizard.Size = new Size(500, 360);
			MyForm.Controls.Add(MyWizard);
			MyForm.RightToLeft = RightToLeft.Yes;
			// EndInit comes before ResumeLayout(false), in the order used by the designer's code.
			MyWizard.EndInit();
			MyWizard.ResumeLayout(false);
			MyForm.Show();
			Application.DoEvents();

			Assert.Equal(new Rectangle(15, 323, 75, 23), MyCancel.Bounds);
		}

		private void ExteriorBannerRed()
		{
			NLWizardExteriorPageStyle exterior = MyWizard.WizardStyle.ExteriorPageStyle;
			// The banner's visual style is set to Default together with the solid colour, as every
			// solid-colour setting in these tests does.
			exterior.BannerVisualStyle = ControlVisualStyles.Default;
			exterior.BannerBackgroundStyle.PaintType = PaintTypes.SolidColor;
			exterior.BannerBackgroundStyle.SolidColor = Color.Red;
		}

		// W9
		[Fact]
		public void RemovingTheShownPageShowsTheNextOne()
		{
			Show();
			MyWizard.ChangeToPage(MyPages[1]);

			// The shown page is removed. Its successor, Step two, is shown, and Back stays enabled
			// because Welcome still comes before it.
			MyWizard.Pages.Remove(MyPages[1]);
			Application.DoEvents();

			Assert.Same(MyPages[2], Shown());
			Assert.True(MyBack.Enabled);
		}

		// W10
		[Fact]
		public void DroppedOnADesignSurfaceTheWizardGetsPagesButtonsAndPageCommands()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLWizard wizard = Drop(host);

				Assert.Same(host.RootComponent, wizard.Parent);
				Assert.IsType<NLWizardIntroductionPage>(wizard.Pages[0]);
				Assert.IsType<NLWizardPage>(wizard.Pages[1]);
				Assert.IsType<NLWizardFinishPage>(wizard.Pages[2]);
				Assert.Same(wizard.Pages[0], wizard.ActivePage);
				// The default Cancel place on the 500x360 root form, which Drop sets up.
				Assert.Equal(new Rectangle(410, 323, 75, 23), ((Control)wizard.CancelButton).Bounds);
				Assert.Equal("&Next >", ((Control)wizard.NextFinishButton).Text);

				ContextMenuStrip menu = QuickAccessMenu(host, wizard, true);
				// The current page is the first one, so the new page goes in at index 1 and
				// becomes the active page. Its text starts out equal to its name.
				Click(((ToolStripMenuItem)menu.Items["MnAddPage"]).DropDownItems["MnAddPageAfterCurrent"]);
				NLWizardBasePage added = wizard.Pages[1];
				Assert.Equal(4, wizard.Pages.Count);
				Assert.Same(added, wizard.ActivePage);
				Assert.Equal(added.Name, added.Text);

				// The menu is fetched again so that its Switch To list reflects the four pages,
				// one item per page.
				ToolStripItemCollection switchTo = ((ToolStripMenuItem)QuickAccessMenu(host, wizard, true).Items["MnSwitchTo"]).DropDownItems;
				Assert.Equal(4, switchTo.Count);
				Click(switchTo[3]);
				Assert.Same(wizard.Pages[3], wizard.ActivePage);

				// Pages[2] is the original interior page, which moved one place down when the new
				// page was inserted.
				NLWizardBasePage second = wizard.Pages[2];
				Click(((ToolStripMenuItem)QuickAccessMenu(host, second, true).Items["MnMoveTo"]).DropDownItems["MnMoveToPrevious"]);
				Assert.Same(second, wizard.Pages[1]);
				Assert.Same(second, wizard.ActivePage);
				// Removing the page also destroys the component, so it loses its site, and the
				// first page becomes active.
				Click(QuickAccessMenu(host, second, true).Items["MnRemovePage"]);
				Assert.Equal(3, wizard.Pages.Count);
				Assert.Null(second.Site);
				Assert.Same(wizard.Pages[0], wizard.ActivePage);

				NLWizardBasePage intro = wizard.Pages[0];
				// The designer refuses to destroy the introduction page, and the page keeps its
				// place and its site.
				Assert.Throws<ArgumentException>(() => host.DestroyComponent(intro));
				// Mono's host leaves the refused "Destroy" transaction open: cancel it as an IDE does.
				foreach (FieldInfo field in host.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
					if (field.FieldType == typeof(Stack))
						((DesignerTransaction)((Stack)field.GetValue(host)).Peek()).Cancel();
				Assert.Same(intro, wizard.Pages[0]);
				Assert.NotNull(intro.Site);
			}
		}

		[Fact]
		public void TheTwelveDesignerPresetsRestyleTheWizard()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLWizard wizard = Drop(host);
				ToolStripMenuItem style = (ToolStripMenuItem)QuickAccessMenu(host, wizard, true).Items["MnStyle"];
				ToolStripItemCollection office2007 = ((ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"]).DropDownItems;
				List<string> applied = new List<string>();
				// Each of the six Office 2007 items is clicked in menu order, and the header
				// scheme it leaves behind is recorded.
				foreach (ToolStripItem item in office2007)
				{
					item.PerformClick();
					applied.Add(item.Name + " " + wizard.WizardStyle.InteriorPageStyle.HeaderOffice2007Scheme);
				}
				foreach (string name in new[] { "Office2003", "SoftXP", "BurningRed", "IceBlue", "LiveGreen", "CoolBlue" })
				{
					style.DropDownItems["Mn" + name + "Style"].PerformClick();
					applied.Add(name + " " + wizard.WizardStyle.VisualStyle);
				}

				Assert.Equal(new[] { "MnOffice2007ModernBlueStyle ModernBlue", "MnOffice2007ClassicBlueStyle Blue",
					"MnOffice2007ModernSilverStyle Common", "MnOffice2007ClassicSilverStyle Common",
					"MnOffice2007ModernBlackStyle Black", "MnOffice2007ClassicBlackStyle Black", "Office2003 Office2003",
					"SoftXP Default", "BurningRed Default", "IceBlue Default", "LiveGreen Default", "CoolBlue Default" }, applied);
				// These are the divider and footer colours left by the last preset applied,
				// CoolBlue.
				Assert.Equal(Color.FromArgb(59, 97, 156), wizard.WizardStyle.DividerColor);
				Assert.Equal(Color.FromArgb(221, 236, 254), wizard.WizardStyle.FooterStyle.BackgroundStyle.SolidColor);
			}
		}

		/// <summary>
		/// What the toolbox item does when the user drops a wizard on the designed form; the wizard
		/// itself is made here, behind the licence check.
		/// </summary>
		private static NLWizard Drop(IDesignerHost host)
		{
			Form root = (Form)host.RootComponent;
			// The root form gets the same client size as the runtime tests, so the default button
			// places match.
			root.ClientSize = new Size(500, 360);
			return TestSupport.Drop(host, new NLWizard(), root);
		}

		/// <summary>A click on a menu item: its own Click, or the menu's ItemClicked for a top-level item.</summary>
		private static void Click(ToolStripItem item)
		{
			// Items owned directly by the ContextMenuStrip go through Choose. Items in drop-downs
			// fire their own Click through PerformClick.
			if (item.Owner is ContextMenuStrip)
				Choose(item);
			else
				item.PerformClick();
		}
	}
}
