/*
 * The example's "Bread crumb" page: an NLBreadCrumb over a three-level item tree (places > rooms >
 * shelves) with the Office 2007 look the designer gives a new bar. The path starts at one shelf;
 * clicking a crumb goes back to it, its arrow lists its children, and the label and status bar tell
 * where the user is. The "Read only" box vetoes every change through SelectedItemChanging.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		private void AddBreadCrumb()
		{
			TabPage page = AddPage("Bread crumb");

			NLBreadCrumb crumb = new NLBreadCrumb();
			crumb.SetBounds(20, 20, 600, 25);
			crumb.BorderStyle.EdgeRadius = 7;
			crumb.BorderStyle.SmoothingMode = SmoothingModes.AntiAlias;
			crumb.ItemStyle.BackgroundStyle.PaintType = PaintTypes.BitmapInverted;
			crumb.RootItem.Text = "Home";
			crumb.RootItem.Image.Image = CrumbDot(Color.SteelBlue);

			NLBreadCrumbItem shelf = null;
			foreach (string place in new string[] { "House", "Garage", "Garden" })
			{
				NLBreadCrumbItem placeItem = new NLBreadCrumbItem(place, CrumbDot(Color.SeaGreen));
				foreach (string room in new string[] { "Kitchen", "Study" })
				{
					NLBreadCrumbItem roomItem = new NLBreadCrumbItem(place + " " + room, CrumbDot(Color.DarkOrange));
					for (int i = 1; i <= 3; i++)
					{
						NLBreadCrumbItem shelfItem = new NLBreadCrumbItem("Shelf " + i, CrumbDot(Color.IndianRed));
						roomItem.Items.Add(shelfItem);
						if (shelf == null)
							shelf = shelfItem;
					}
					placeItem.Items.Add(roomItem);
				}
				crumb.RootItem.Items.Add(placeItem);
			}

			Label where = new Label();
			where.SetBounds(20, 60, 600, 20);
			CheckBox readOnly = new CheckBox();
			readOnly.Text = "Read only";
			readOnly.SetBounds(20, 90, 200, 24);

			crumb.SelectedItemChanging += delegate(object sender, NLBreadCrumbCancelEventArgs e)
			{
				e.Cancel = readOnly.Checked;
				if (e.Cancel)
					Report("Read only: stayed at " + crumb.SelectedItem.Text);
			};
			crumb.SelectedItemChanged += delegate(object sender, NLBreadCrumbEventArgs e)
			{
				where.Text = "You are at: " + e.Item.Text + " (" + e.Item.Items.Count + " below)";
				Report("Went to " + e.Item.Text);
			};
			crumb.SelectedItem = shelf;

			page.Controls.Add(crumb);
			page.Controls.Add(where);
			page.Controls.Add(readOnly);
		}

		/// <summary>A 16x16 round marker for the items' images.</summary>
		private static Image CrumbDot(Color color)
		{
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				g.FillEllipse(brush, 2, 2, 12, 12);
			}
			return bitmap;
		}
	}
}
