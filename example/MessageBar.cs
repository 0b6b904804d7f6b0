/*
 * The example's "Message bar" page: an NLMessageBar docked at the top with an "Allow" button and a
 * Close button. A click on either is reported in the status bar; Close hides the bar, and a button
 * on the page shows it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		private void AddMessageBar()
		{
			TabPage page = AddPage("Message bar");

			NLMessageBar bar = new NLMessageBar();
			bar.Dock = DockStyle.Top;
			bar.Height = 30;
			bar.Text = "This page wants to open a pop-up window.";
			bar.ButtonStyle.Buttons.Add(new NLMessageBarButton { ButtonType = NLMessageBarButtonTypes.Close });
			bar.ButtonStyle.Buttons.Add(new NLMessageBarButton { Text = "Allow" });
			bar.ButtonClick += (s, e) => Report("Message bar button " + (e.NLMessageBarButton.Text.Length > 0 ? "\"" + e.NLMessageBarButton.Text + "\"" : e.NLMessageBarButton.ButtonType.ToString()) + " clicked");

			Button show = new Button { Text = "Show the message bar again", Location = new Point(20, 60), AutoSize = true };
			show.Click += delegate { bar.Visible = true; };

			page.Controls.Add(show);
			page.Controls.Add(bar);
		}
	}
}
