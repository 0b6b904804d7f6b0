/*
 * The example's "Navigation list" page: an NLNavigationList with three groups, Mail and Calendar
 * holding button items (and a separator), and Settings a Container group whose panel holds two
 * controls. A drop-down list switches the list between its four modes; the last clicked item is
 * shown in a label beside the list and in the status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		private void AddNavigationList()
		{
			TabPage page = AddPage("Navigation list");

			NLNavigationList list = new NLNavigationList();
			list.SetBounds(20, 20, 220, 480);
			list.Groups.Add(NavigationGroup("Mail", Color.SteelBlue, "Inbox", "Sent", null, "Drafts", "Deleted"));
			list.Groups.Add(NavigationGroup("Calendar", Color.DarkOrange, "Today", "This week", "This month"));

			NLNavigationListGroup settings = NavigationGroup("Settings", Color.SeaGreen);
			settings.ContainerType = NavigationListContainerTypes.Container;
			list.Groups.Add(settings);
			CheckBox notify = new CheckBox();
			notify.Text = "Notifications";
			notify.BackColor = Color.Transparent;
			notify.SetBounds(10, 10, 160, 24);
			Button apply = new Button();
			apply.Text = "Apply";
			apply.SetBounds(10, 40, 80, 26);
			apply.Click += delegate { Report("Settings applied: notifications " + (notify.Checked ? "on" : "off")); };
			settings.ItemsContainer.Controls.Add(notify);
			settings.ItemsContainer.Controls.Add(apply);

			Label modeLabel = new Label();
			modeLabel.Text = "Mode:";
			modeLabel.SetBounds(260, 24, 50, 20);
			ComboBox mode = new ComboBox();
			mode.DropDownStyle = ComboBoxStyle.DropDownList;
			mode.SetBounds(310, 20, 160, 24);
			foreach (NavigationListTypes type in new NavigationListTypes[] { NavigationListTypes.ListBar,
				NavigationListTypes.NavigationBar, NavigationListTypes.Navigator, NavigationListTypes.ExplorerBar })
				mode.Items.Add(type);
			mode.SelectedItem = list.NavigationListType;
			mode.SelectedIndexChanged += delegate { list.NavigationListType = (NavigationListTypes)mode.SelectedItem; };

			Label clicked = new Label();
			clicked.Text = "Click an item of the list.";
			clicked.SetBounds(260, 60, 300, 20);
			list.ItemClick += delegate(object sender, NLNavigationListItemClickEventArgs e)
			{
				string text = "Clicked item: " + e.Item.Text;
				clicked.Text = text;
				Report(text);
			};

			page.Controls.Add(list);
			page.Controls.Add(modeLabel);
			page.Controls.Add(mode);
			page.Controls.Add(clicked);
		}

		/// <summary>A group with a round icon of the colour and a button item per text (null: a separator).</summary>
		private static NLNavigationListGroup NavigationGroup(string caption, Color color, params string[] items)
		{
			NLNavigationListGroup group = new NLNavigationListGroup();
			group.Caption = caption;
			group.Image = NavigationIcon(color, 20);
			foreach (string text in items)
			{
				if (text == null)
				{
					group.Items.Add(new NLNavigationListSeparatorItem());
					continue;
				}
				NLNavigationListButtonItem item = new NLNavigationListButtonItem();
				item.Text = text;
				item.Image = NavigationIcon(color, 16);
				group.Items.Add(item);
			}
			return group;
		}

		private static Image NavigationIcon(Color color, int size)
		{
			Bitmap icon = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(icon))
			using (Brush brush = new SolidBrush(color))
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				g.FillEllipse(brush, 1, 1, size - 3, size - 3);
			}
			return icon;
		}
	}
}
