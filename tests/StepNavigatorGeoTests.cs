/*
 * These tests check two controls, NLStepNavigator and NLGeoContainer, through their pixels, their
 * selection and mouse state, their events and their designers. Each fact builds a fresh control
 * with fixed plain colours, so that AssertColor can compare exact pixels. It shows the control on
 * a form and paints it into a bitmap with the shared Show and Draw helpers. Mouse input goes
 * straight to the protected handlers through small subclasses. Mouse tests draw once before
 * aiming, because Centre reads each item's MyLastBounds. Design-time facts drop the control on a
 * DesignSurface and work its quick-access menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	public class StepNavigatorGeoTests
	{
		#region Helpers

		/// <summary>The navigator with the user's mouse: the protected handlers, as Windows would call them.</summary>
		private class UserNavigator : NLStepNavigator
		{
			/// <summary>
			/// No button is held, so only hover state and cursor can change; Down below sends the
			/// left button with a click count of one.
			/// </summary>
			public void Move(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
			public void Down(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
			/// <summary>
			/// OnClick carries no coordinates, so the pointer is moved to the point first and the
			/// control judges the click by its last mouse position.
			/// </summary>
			public void ClickAt(Point p) { Move(p); OnClick(EventArgs.Empty); }
			public void DoubleClickAt(Point p) { Move(p); OnDoubleClick(EventArgs.Empty); }
		}

		/// <summary>
		/// Same input helpers for the shaped container; Enter raises mouse enter, which G3 sends
		/// before any move.
		/// </summary>
		private class UserGeo : NLGeoContainer
		{
			public void Enter() { OnMouseEnter(EventArgs.Empty); }
			public void Move(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
			public void ClickAt(Point p) { Move(p); OnClick(EventArgs.Empty); }
			public void DoubleClickAt(Point p) { Move(p); OnDoubleClick(EventArgs.Empty); }
		}

		/// <summary>A 300x80 navigator painted by its own styles: white ground, red 16x16 signs, a blue 4 px line.</summary>
		private static UserNavigator Navigator(int count)
		{
			UserNavigator nav = new UserNavigator();
			nav.SetBounds(0, 0, 300, 80);
			// Without border and with solid styles, the whole 300 px width is shared by the cells
			// and each colour is exact.
			nav.VisualStyle = ControlVisualStyles.Standard;
			nav.BorderStyle.BorderType = BorderTypes.None;
			nav.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			nav.BackgroundStyle.SolidColor = Color.White;
			nav.LinePaintStyle.PaintType = PaintTypes.SolidColor;
			nav.LinePaintStyle.SolidColor = Color.Blue;
			nav.LineSize = 4;
			nav.ItemStyle.SignBorderStyle.BorderType = BorderTypes.None;
			nav.ItemStyle.SignBackgroundStyle.PaintType = PaintTypes.SolidColor;
			nav.ItemStyle.SignBackgroundStyle.SolidColor = Color.Red;
			nav.ItemStyle.TextStyle.ForeColor = Color.Black;
			// Texts are "Step 0", "Step 1", and so on, which S4 reads back in its event log.
			for (int i = 0; i < count; i++)
			{
				NLStepNavigatorItem item = new NLStepNavigatorItem();
				item.Text = "Step " + i;
				nav.Items.Add(item);
			}
			return nav;
		}

		private static Point Centre(NLStepNavigatorItem item)
		{
			// x is the middle of the item's last painted cell and y is fixed at 40, the middle of
			// the 80 px height, so this only fits a horizontal navigator after a draw. For a cell
			// at 100 with width 100 it gives (150, 40).
			return new Point(item.MyLastBounds.Left + item.MyLastBounds.Width / 2, 40);
		}

		private static int DarkPixels(Bitmap bitmap, Rectangle area)
		{
			// Counts pixels with brightness under 0.4, with Right and Bottom exclusive. Pure red,
			// blue and lime have brightness (1 + 0) / 2 = 0.5 and white has 1, so only dark text
			// is counted.
			int count = 0;
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.4f)
						count++;
			return count;
		}

		#endregion

		#region Design-time helpers

		/// <summary>
		/// Clicks each of the 12 presets in the Style submenu (the Office 2007 ones in its submenu) and checks
		/// that the control then holds every plain value the preset's XML sets on it.
		/// </summary>
		private static void ApplyEveryPreset(ContextMenuStrip menu, Control control, string resourcePrefix)
		{
			// Menu items are found by Name; a missing name makes the cast or the later click fail.
			ToolStripMenuItem style = (ToolStripMenuItem)menu.Items["MnStyle"];
			ToolStripMenuItem office2007 = (ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"];
			foreach (string preset in Presets)
			{
				// Names starting with Office2007 live in the nested submenu; the other six are
				// direct children of Style.
				ToolStripItemCollection items = preset.StartsWith("Office2007") ? office2007.DropDownItems : style.DropDownItems;
				items["Mn" + preset + "Style"].PerformClick();

				XmlDocument xml = new XmlDocument();
				// Each preset's XML is a resource named by prefix plus preset, for example
				// "NLStepNavigator_CoolBlue".
				xml.LoadXml(Properties.Resources.ResourceManager.GetString(resourcePrefix + preset));
				int checkedValues = 0;
				// Only leaf elements holding a single text node are compared; elements with child
				// elements, such as nested styles, are skipped.
				foreach (XmlNode node in xml.DocumentElement.FirstChild.ChildNodes)
				{
					if (node.ChildNodes.Count == 1 && node.FirstChild is XmlText)
					{
						PropertyDescriptor property = TypeDescriptor.GetProperties(control)[node.Name];
						// The value is turned into an invariant string by the property's own
						// converter so it matches the XML text. The preset name is prefixed on
						// both sides so a failure shows which preset broke.
						Assert.Equal(preset + " " + node.InnerText, preset + " " + property.Converter.ConvertToInvariantString(property.GetValue(control)));
						checkedValues++;
					}
				}
				// Guards against a preset whose XML yields nothing comparable, which would
				// otherwise pass silently.
				Assert.True(checkedValues > 0, preset);
			}
		}

		#endregion

		#region NLStepNavigator jobs

		/// <summary>
		/// Three items on 300 px make cells of 100, so signs sit at 50, 150 and 250 with the line
		/// at the cell borders.
		/// </summary>
		[Fact]
		public void S1_StepsSitInEqualCellsOnTheLine_ByOrientation_AndRightToLeftMirrors()
		{
			UserNavigator nav = Navigator(3);
			using (Form form = Show(nav, 400, 400))
			using (Bitmap bitmap = Draw(nav))
			{
				// Cells of 100: signs centred at 50, 150 and 250, the line between them, ground elsewhere.
				AssertColor(Color.Red, bitmap, 50, 40);
				AssertColor(Color.Red, bitmap, 150, 40);
				AssertColor(Color.Red, bitmap, 250, 40);
				AssertColor(Color.Blue, bitmap, 100, 40);
				AssertColor(Color.Blue, bitmap, 200, 40);
				AssertColor(Color.White, bitmap, 20, 40);
				AssertColor(Color.White, bitmap, 50, 70);

				nav.RightToLeft = RightToLeft.Yes;
				// Redrawing refreshes MyLastBounds; in right-to-left the first item moves to x 200
				// and the last to x 0.
				Draw(nav).Dispose();
				Assert.Equal(new Rectangle(200, 0, 100, 48), nav.Items[0].MyLastBounds);
				Assert.Equal(new Rectangle(0, 0, 100, 48), nav.Items[2].MyLastBounds);

				nav.RightToLeft = RightToLeft.No;
				nav.Orientation = StepNavigatorOrientations.Vertical;
				// Width and height are swapped so the same 100 px cells run down the y axis.
				nav.SetBounds(0, 0, 80, 300);
				using (Bitmap vertical = Draw(nav))
				{
					AssertColor(Color.Red, vertical, 40, 50);
					AssertColor(Color.Red, vertical, 40, 250);
					AssertColor(Color.Blue, vertical, 40, 100);
				}
			}
		}

		/// <summary>
		/// Two items give cells of 150. The text of the first cell is looked for in rows 0–29 and
		/// rows 50–79, on either side of the line.
		/// </summary>
		[Fact]
		public void S1_TextFollowsItemOrder_AndTheBackgroundImageIsClippedToTheBorder()
		{
			UserNavigator nav = Navigator(2);
			nav.ItemStyle.TextStyle.TextAlign = ContentAlignment.MiddleCenter;
			using (Form form = Show(nav, 400, 400))
			{
				Rectangle above = new Rectangle(0, 0, 150, 30), below = new Rectangle(0, 50, 150, 30);
				using (Bitmap after = Draw(nav))
				{
					Assert.True(DarkPixels(after, above) > 0);
					Assert.Equal(0, DarkPixels(after, below));
				}
				// Before moves the text from the top band to the bottom band, and DarkPixels must
				// follow.
				nav.ItemOrder = StepNavigatorItemLineOrders.Before;
				using (Bitmap before = Draw(nav))
				{
					Assert.Equal(0, DarkPixels(before, above));
					Assert.True(DarkPixels(before, below) > 0);
				}

				nav.BackgroundStyle.SolidColor = Color.Khaki;
				nav.BorderStyle.BorderType = BorderTypes.Single;
				// With a radius of 20, pixel (1, 1) falls outside the rounded border and shows the
				// form's white, while the 8 px lime tiles cover the inside.
				nav.BorderStyle.EdgeRadius = 20;
				nav.BackgroundImage = Square(Color.Lime, 8);
				using (Bitmap image = Draw(nav))
				{
					AssertColor(Color.Lime, image, 150, 75);
					AssertColor(form.BackColor, image, 1, 1);
				}
			}
		}

		/// <summary>
		/// Hover, pressed and normal signs get different colours so each state can be read at the
		/// second sign's centre (150, 40).
		/// </summary>
		[Fact]
		public void S2_TheMouseHoversPressesAndSelects_OnlyWhenUserInteractionIsAllowed()
		{
			UserNavigator nav = Navigator(3);
			nav.ItemStyle.StateStyles.HoverStyle.SignBackgroundSolidColor = Color.Lime;
			nav.ItemStyle.StateStyles.PressedStyle.SignBackgroundSolidColor = Color.Yellow;
			using (Form form = Show(nav, 400, 400))
			{
				// This paint fills MyLastBounds, which Centre needs.
				Draw(nav).Dispose();
				Point second = Centre(nav.Items[1]);
				nav.Move(second);
				Assert.Equal(ControlStates.Hover, nav.Items[1].MyControlState);
				// While over an item, the control shows the item style's cursor.
				Assert.Equal(nav.ItemStyle.Cursor, ((Control)nav).Cursor);
				using (Bitmap hover = Draw(nav))
					AssertColor(Color.Lime, hover, 150, 40);

				// A press both selects the item and paints it in the pressed colour.
				nav.Down(second);
				Assert.Equal(1, nav.SelectedIndex);
				using (Bitmap pressed = Draw(nav))
					AssertColor(Color.Yellow, pressed, 150, 40);

				// With interaction off, moving over and pressing item 2 must leave the selection
				// at 1 and the item in Normal state.
				nav.AllowUserInteraction = false;
				nav.Move(Centre(nav.Items[2]));
				nav.Down(Centre(nav.Items[2]));
				Assert.Equal(1, nav.SelectedIndex);
				Assert.Equal(ControlStates.Normal, nav.Items[2].MyControlState);
			}
		}

		[Fact]
		public void S3_SelectionByCode_ShowsTheSelectedLook_AndMinusOneClearsIt()
		{
			UserNavigator nav = Navigator(3);
			nav.ItemStyle.StateStyles.SelectedStyle.SignBackgroundSolidColor = Color.Lime;
			using (Form form = Show(nav, 400, 400))
			{
				// Selecting by index or by item keeps SelectedIndex and SelectedItem in step.
				nav.SelectedIndex = 2;
				Assert.Same(nav.Items[2], nav.SelectedItem);
				using (Bitmap selected = Draw(nav))
					AssertColor(Color.Lime, selected, 250, 40);

				nav.SelectedItem = nav.Items[0];
				Assert.Equal(0, nav.SelectedIndex);

				// -1 clears the selection, and the sign returns to its normal red.
				nav.SelectedIndex = -1;
				Assert.Null(nav.SelectedItem);
				using (Bitmap none = Draw(nav))
					AssertColor(Color.Red, none, 50, 40);
			}
		}

		[Fact]
		public void S4_ChangingCanCancel_ChangedFollowsACommittedChange()
		{
			UserNavigator nav = Navigator(3);
			List<string> seen = new List<string>();
			// The handler logs every request and cancels only Step 1.
			nav.SelectedItemChanging += delegate(object sender, NLStepNavigatorCancelEventArgs e)
			{
				seen.Add("changing " + e.Item.Text);
				e.Cancel = (e.Item == nav.Items[1]);
			};
			nav.SelectedItemChanged += delegate(object sender, NLStepNavigatorEventArgs e)
			{
				seen.Add("changed " + e.Item.Text + " at " + nav.SelectedIndex);
			};
			using (Form form = Show(nav, 400, 400))
			{
				Draw(nav).Dispose();
				nav.Move(Centre(nav.Items[1]));
				nav.Down(Centre(nav.Items[1]));
				// The cancelled press raised Changing but no Changed and left the selection at -1.
				Assert.Equal(-1, nav.SelectedIndex);
				nav.SelectedIndex = 2;
				// When Changed runs, SelectedIndex already holds the new value 2.
				Assert.Equal(new[] { "changing Step 1", "changing Step 2", "changed Step 2 at 2" }, seen);
			}
		}

		[Fact]
		public void S5_ClickAndDoubleClickAreRaisedOnlyInsideTheShape()
		{
			UserNavigator nav = Navigator(2);
			nav.BorderStyle.EdgeRadius = 20;
			int clicks = 0, doubleClicks = 0;
			nav.Click += delegate { clicks++; };
			nav.DoubleClick += delegate { doubleClicks++; };
			using (Form form = Show(nav, 400, 400))
			{
				Draw(nav).Dispose();
				// (1, 1) is outside the rounded corner of radius 20, so neither event is raised;
				// (150, 70) is inside the shape.
				nav.ClickAt(new Point(1, 1));
				nav.DoubleClickAt(new Point(1, 1));
				Assert.Equal(0, clicks + doubleClicks);
				nav.ClickAt(new Point(150, 70));
				nav.DoubleClickAt(new Point(150, 70));
				Assert.Equal(1, clicks);
				Assert.Equal(1, doubleClicks);
			}
		}

		[Fact]
		public void S6_OnADesignSurface_DropSetsDefaults_EditItemsOpensTheEditor_AndEachPresetApplies()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				// Dropping runs the designer's InitializeNewComponent, which sets the border shape
				// and text layout checked next.
				NLStepNavigator nav = Drop(host, new NLStepNavigator(), host.RootComponent);
				Assert.Same(host.RootComponent, nav.Parent);
				Assert.Equal("None, None, None, None", nav.BorderStyle.BorderShape.ToString());
				Assert.Equal(ContentAlignment.MiddleCenter, nav.ItemStyle.TextStyle.TextAlign);
				Assert.Equal(TextImageRelation.ImageAboveText, nav.ItemStyle.TextStyle.TextImageRelation);

				ContextMenuStrip menu = QuickAccessMenu(host, nav);
				// The editor's title names the collection type, and its Add then OK leaves one
				// item.
				Assert.Contains("NLStepNavigatorItemCollection", AddOneInTheEditor(menu, "MnEditItems"));
				Assert.Equal(1, nav.Items.Count);

				ApplyEveryPreset(menu, nav, "NLStepNavigator_");
			}
		}

		#endregion

		#region NLStepNavigator rules

		[Fact]
		public void SelectedIndexOutsideMinusOneToCountThrows_AndAForeignItemCannotBeSelected()
		{
			UserNavigator nav = Navigator(2);
			nav.SelectedIndex = 1;
			// Valid values are -1 to Count - 1. Here Count is 2, so 2 and -2 both throw.
			Assert.Throws<ArgumentException>(() => nav.SelectedIndex = 2);
			Assert.Throws<ArgumentException>(() => nav.SelectedIndex = -2);
			Assert.Throws<ArgumentException>(() => nav.SelectedItem = new NLStepNavigatorItem());
			// Failed sets leave the earlier selection in place.
			Assert.Equal(1, nav.SelectedIndex);
		}

		[Fact]
		public void ItemChangesKeepTheSelectionOnTheSameItem_OrClearIt()
		{
			UserNavigator nav = Navigator(4);
			List<NLStepNavigatorItem> changed = new List<NLStepNavigatorItem>();
			nav.SelectedItemChanged += delegate(object sender, NLStepNavigatorEventArgs e) { changed.Add(e.Item); };
			nav.SelectedIndex = 2;
			NLStepNavigatorItem selected = nav.Items[2];

			((IList)nav.Items).Insert(0, new NLStepNavigatorItem());
			Assert.Equal(3, nav.SelectedIndex);
			nav.Items.RemoveAt(0);
			nav.Items.RemoveAt(3);
			Assert.Same(selected, nav.SelectedItem);

			// Removing the selected item clears the selection, and Changed is raised with a null
			// item.
			nav.Items.RemoveAt(nav.Items.IndexOf(selected));
			Assert.Equal(-1, nav.SelectedIndex);
			Assert.Null(changed[changed.Count - 1]);

			nav.SelectedIndex = 1;
			nav.Items.Clear();
			Assert.Equal(-1, nav.SelectedIndex);
			Assert.Null(nav.SelectedItem);
		}

		[Fact]
		public void TheDesignerWritesTheItemStyle_WhenOnlyItsOffice2007Scheme_SignSizeOrStateStylesChanged()
		{
			PropertyDescriptor itemStyle = TypeDescriptor.GetProperties(typeof(NLStepNavigator))["ItemStyle"];
			NLStepNavigator nav = new NLStepNavigator();
			// A fresh navigator's ItemStyle is not written. Each of the three changes below alone
			// makes the designer write it.
			Assert.False(itemStyle.ShouldSerializeValue(nav));
			nav.ItemStyle.Office2007Scheme = Office2007Schemes.Black;
			Assert.True(itemStyle.ShouldSerializeValue(nav));

			nav = new NLStepNavigator();
			nav.ItemStyle.SignSize = new Size(24, 24);
			Assert.True(itemStyle.ShouldSerializeValue(nav));

			nav = new NLStepNavigator();
			nav.ItemStyle.StateStyles.HoverStyle.TextForeColor = Color.Red;
			Assert.True(itemStyle.ShouldSerializeValue(nav));
		}

		[Fact]
		public void AnItemRepaintsTheNavigatorWhileItBelongsToIt()
		{
			UserNavigator nav = Navigator(1);
			using (Form form = Show(nav, 400, 400))
			{
				NLStepNavigatorItem item = nav.Items[0];
				int invalidated = 0;
				nav.Invalidated += delegate { invalidated++; };
				item.Text = "Renamed";
				item.Image = new ImageSource();
				// Each of the two item changes invalidates the navigator once.
				Assert.Equal(2, invalidated);
				// After Clear the item is detached, so its changes no longer invalidate the former
				// owner.
				nav.Items.Clear();
				invalidated = 0;
				item.Text = "Gone";
				Assert.Equal(0, invalidated);
			}
		}

		#endregion

		#region NLGeoContainer jobs

		/// <summary>A 200x100 container with rounded corners of radius 20 and a yellow ground.</summary>
		private static UserGeo Geo()
		{
			UserGeo geo = new UserGeo();
			geo.SetBounds(0, 0, 200, 100);
			geo.VisualStyle = ControlVisualStyles.Standard;
			geo.BorderStyle.EdgeRadius = 20;
			geo.BackgroundStyle.PaintType = PaintTypes.SolidColor;
			geo.BackgroundStyle.SolidColor = Color.Yellow;
			return geo;
		}

		[Fact]
		public void G1_TheShapedPanelPaintsItsGroundImageAndBorder_AndShowsItsChildren()
		{
			UserGeo geo = Geo();
			Label child = new Label();
			child.BackColor = Color.Transparent;
			child.SetBounds(40, 40, 60, 20);
			geo.Controls.Add(child);
			using (Form form = Show(geo, 400, 400))
			{
				using (Bitmap plain = Draw(geo))
				{
					// (100, 20) lies inside the ground, (1, 1) is cut off by the corner radius,
					// and (100, 0) is on the top border.
					AssertColor(Color.Yellow, plain, 100, 20);
					AssertColor(Color.White, plain, 1, 1);
					AssertColor(geo.BorderStyle.SolidColor, plain, 100, 0);
				}
				Assert.True(child.Visible);
				// In label coordinates (55, 2) is container point (95, 42), so the transparent
				// label shows the yellow ground behind it.
				using (Bitmap seen = Draw(child))
					AssertColor(Color.Yellow, seen, 55, 2);

				geo.BackgroundImage = Square(Color.Red, 8);
				using (Bitmap image = Draw(geo))
				{
					AssertColor(Color.Red, image, 100, 50);
					AssertColor(Color.White, image, 1, 1);
				}

				geo.BackgroundImage = null;
				geo.VisualStyle = ControlVisualStyles.Office2007;
				geo.Office2007Scheme = Office2007Schemes.Blue;
				// Only the scheme changes between the two draws, so the centre pixel must differ.
				Color blue = Draw(geo).GetPixel(100, 50);
				geo.Office2007Scheme = Office2007Schemes.Black;
				Assert.NotEqual(blue, Draw(geo).GetPixel(100, 50));
			}
		}

		[Fact]
		public void G2_GeoItemsAreDrawnInOrderClippedToTheShape_AndEveryChangeRepaints()
		{
			UserGeo geo = Geo();
			NLGeoItem disc = new NLGeoItem();
			disc.Alignment = ContentAlignment.MiddleCenter;
			disc.Size = new Size(40, 40);
			disc.PaintStyle.PaintType = PaintTypes.SolidColor;
			disc.PaintStyle.SolidColor = Color.Red;
			NLGeoItem frame = new NLGeoItem();
			frame.GeometryType = GeometryTypes.Rectangle;
			frame.Alignment = ContentAlignment.TopLeft;
			frame.Size = new Size(40, 40);
			frame.Indent = new Point(100, 50);
			frame.Stroke = 2;
			frame.PaintStyle.PaintType = PaintTypes.SolidColor;
			frame.PaintStyle.SolidColor = Color.Blue;
			NLGeoItem corner = new NLGeoItem();
			corner.GeometryType = GeometryTypes.Rectangle;
			corner.Alignment = ContentAlignment.TopLeft;
			corner.PaintStyle.PaintType = PaintTypes.SolidColor;
			corner.PaintStyle.SolidColor = Color.Green;
			using (Form form = Show(geo, 400, 400))
			{
				int invalidated = 0;
				geo.Invalidated += delegate { invalidated++; };
				geo.GeoItems.Add(disc);
				geo.GeoItems.Add(frame);
				geo.GeoItems.Add(corner);
				// Each Add invalidates the container once.
				Assert.Equal(3, invalidated);
				using (Bitmap bitmap = Draw(geo))
				{
					AssertColor(Color.Red, bitmap, 100, 50);
					AssertColor(Color.Yellow, bitmap, 117, 67);
					AssertColor(Color.Blue, bitmap, 80, 50);
					// The green item gets no size or indent; it shows at (9, 9), while (1, 1)
					// stays white because drawing is clipped to the rounded shape.
					AssertColor(Color.Green, bitmap, 9, 9);
					AssertColor(Color.White, bitmap, 1, 1);
				}
				invalidated = 0;
				// A stroke turns the filled disc into an outline, so its centre shows the yellow
				// ground again. One property change means one invalidation.
				disc.Stroke = 4;
				Assert.Equal(1, invalidated);
				using (Bitmap ring = Draw(geo))
					AssertColor(Color.Yellow, ring, 100, 50);
				invalidated = 0;
				// Clear invalidates once for the whole collection, not once per item.
				geo.GeoItems.Clear();
				Assert.Equal(1, invalidated);
				using (Bitmap empty = Draw(geo))
					AssertColor(Color.Yellow, empty, 80, 50);
			}
		}

		[Fact]
		public void G3_TheCursorAndClicksAreLimitedToTheShape()
		{
			UserGeo geo = Geo();
			geo.Cursor = Cursors.Hand;
			int clicks = 0;
			geo.Click += delegate { clicks++; };
			geo.DoubleClick += delegate { clicks++; };
			using (Form form = Show(geo, 400, 400))
			{
				Draw(geo).Dispose();
				// Enter is sent before the moves, as Windows sends it.
				geo.Enter();
				geo.Move(new Point(1, 1));
				// Outside the shape the container shows the form's cursor instead of its own Hand.
				Assert.Equal(form.Cursor, ((Control)geo).Cursor);
				geo.ClickAt(new Point(1, 1));
				geo.DoubleClickAt(new Point(1, 1));
				Assert.Equal(0, clicks);
				geo.Move(new Point(100, 50));
				Assert.Equal(Cursors.Hand, ((Control)geo).Cursor);
				geo.ClickAt(new Point(100, 50));
				geo.DoubleClickAt(new Point(100, 50));
				// Inside the shape both Click and DoubleClick count, giving 2.
				Assert.Equal(2, clicks);
			}
		}

		[Fact]
		public void G4_OnADesignSurface_ControlsGoIntoIt_EditGeoItemsOpensTheEditor_AndEachPresetApplies()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				NLGeoContainer geo = Drop(host, new NLGeoContainer(), host.RootComponent);
				// The navigator is dropped with the container as parent, so the container accepts
				// child controls at design time.
				NLStepNavigator inside = Drop(host, new NLStepNavigator(), geo);
				Assert.Same(geo, inside.Parent);

				ContextMenuStrip menu = QuickAccessMenu(host, geo);
				Assert.Contains("NLGeoItemCollection", AddOneInTheEditor(menu, "MnEditGeoItems"));
				Assert.Equal(1, geo.GeoItems.Count);

				ApplyEveryPreset(menu, geo, "NLGeoContainer_");
			}
		}
		#endregion
	}
}
