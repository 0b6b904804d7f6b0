/*
 * The example: one form that shows the library's controls, one tab each.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm : Form
	{
		private TabControl MyTabs = new TabControl();
		private Label MyStatus = new Label();

		public ExampleForm()
		{
			Text = "NavigationLib example";
			ClientSize = new Size(900, 640);
			MyTabs.Dock = DockStyle.Fill;
			MyStatus.Dock = DockStyle.Bottom;
			MyStatus.Height = 24;
			MyStatus.Text = "Ready";
			Controls.Add(MyTabs);
			Controls.Add(MyStatus);
			AddNavigationList();
			AddStepNavigatorGeo();
			AddWizard();
			AddAlert();
			AddMessageBar();
			AddBreadCrumb();
			AddTreeView();
		}

		/// <summary>Adds a tab for one control family and returns its page.</summary>
		private TabPage AddPage(string title)
		{
			TabPage page = new TabPage(title);
			MyTabs.TabPages.Add(page);
			return page;
		}

		/// <summary>Shows what the user last did where a person sees it.</summary>
		public void Report(string text)
		{
			MyStatus.Text = text;
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			ExampleForm form = new ExampleForm();
			// --screenshot FILE [TAB]: save the window to a PNG once it is shown, then close (to look at it under Xvfb).
			if (args.Length >= 2 && args[0] == "--screenshot")
			{
				if (args.Length > 2)
					form.MyTabs.SelectedIndex = int.Parse(args[2]);
				Timer timer = new Timer { Interval = 1500 };
				timer.Tick += delegate
				{
					timer.Stop();
					using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
					{
						using (Graphics graphics = Graphics.FromImage(bitmap))
						{
							graphics.CopyFromScreen(form.Location, Point.Empty, form.Size);
						}
						bitmap.Save(args[1], System.Drawing.Imaging.ImageFormat.Png);
					}
					form.Close();
				};
				timer.Start();
			}
			Application.Run(form);
		}
	}
}
