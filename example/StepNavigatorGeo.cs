/*
 * The example's "Steps and shapes" page: an NLStepNavigator with four steps whose selected step is
 * shown in a label and in the status bar, and below it an NLGeoContainer holding two decorative
 * shapes and a label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		/// <summary>
		/// Only this button sits on the tab; each click builds a new wizard dialog in OpenWizard.
		/// </summary>
		private void AddStepNavigatorGeo()
		{
			TabPage page = AddPage("Steps and shapes");

			// The four texts below become the steps in this order, so their positions are the
			// indices 0 to 3 that SelectedIndex uses.
			NLStepNavigator steps = new NLStepNavigator();
			steps.SetBounds(20, 20, 600, 110);
			steps.ItemStyle.TextStyle.TextAlign = ContentAlignment.MiddleCenter;
			foreach (string text in new string[] { "Order", "Address", "Payment", "Done" })
			{
				NLStepNavigatorItem item = new NLStepNavigatorItem();
				item.Text = text;
				steps.Items.Add(item);
			}
			Label selected = new Label();
			selected.SetBounds(20, 140, 600, 20);
			steps.SelectedItemChanged += delegate(object sender, NLStepNavigatorEventArgs e)
			{
				// The 4 is written out and matches the four texts of the loop, so adding a step
				// means changing it too; with SelectedIndex 2 the text reads "Step 3 of 4:
				// Payment". A null item gives the other text.
				string text = (e.Item == null) ? "No step selected" : "Step " + (steps.SelectedIndex + 1) + " of 4: " + e.Item.Text;
				selected.Text = text;
				Report(text);
			};
			// Set only after the handler is attached, so that a change event from this assignment
			// already fills the label, with "Step 1 of 4: Order".
			steps.SelectedIndex = 0;

			NLGeoContainer geo = new NLGeoContainer();
			geo.SetBounds(20, 180, 600, 200);
			geo.BorderStyle.EdgeRadius = 24;
			NLGeoItem circle = new NLGeoItem();
			circle.GeometryType = GeometryTypes.Ellipse;
			circle.Alignment = ContentAlignment.BottomRight;
			circle.Size = new Size(160, 160);
			circle.PaintStyle.PaintType = PaintTypes.SolidColor;
			// Alpha 120 of 255 leaves the circle translucent, so what lies under it stays visible.
			circle.PaintStyle.SolidColor = Color.FromArgb(120, Color.SteelBlue);
			geo.GeoItems.Add(circle);
			NLGeoItem frame = new NLGeoItem();
			frame.GeometryType = GeometryTypes.Rectangle;
			frame.Alignment = ContentAlignment.TopLeft;
			frame.Indent = new Point(60, 40);
			frame.Size = new Size(80, 60);
			frame.Stroke = 3;
			frame.PaintStyle.PaintType = PaintTypes.SolidColor;
			frame.PaintStyle.SolidColor = Color.DarkOrange;
			geo.GeoItems.Add(frame);
			Label inside = new Label();
			inside.Text = "A label inside the geo container";
			// A transparent back colour lets the container's painting show around the text.
			inside.BackColor = Color.Transparent;
			inside.SetBounds(160, 90, 260, 20);
			geo.Controls.Add(inside);
			geo.Click += delegate { Report("Clicked inside the geo container's shape"); };

			page.Controls.Add(steps);
			page.Controls.Add(selected);
			page.Controls.Add(geo);
		}
	}
}
