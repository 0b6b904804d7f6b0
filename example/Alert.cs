/*
 * The NLAlert part of the example: a button that shows a desktop alert (bottom-right of the screen)
 * with a Close and a Standard title button, and reports the title button clicks, the content
 * clicks and the closing of the alert in the status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		private void AddAlert()
		{
			TabPage page = AddPage("Alert");

			NLAlert alert = new NLAlert();
			NLAlertButton close = new NLAlertButton { ButtonType = NLAlertButtonTypes.Close };
			NLAlertButton info = new NLAlertButton { Text = "i", ButtonType = NLAlertButtonTypes.Standard };
			alert.AlertStyle.TitleButtonStyle.Buttons.Add(close);
			alert.AlertStyle.TitleButtonStyle.Buttons.Add(info);
			alert.TitleButtonClick += (s, e) => Report("Title button " + e.NLAlertButton.ButtonType + " clicked on \"" + e.NLAlertItem.TitleText + "\"");
			alert.ContentClick += (s, e) => Report("Clicked the content of \"" + e.Item.TitleText + "\"");
			alert.Closed += (s, e) => Report("\"" + e.Item.TitleText + "\" closed");
			Disposed += delegate { alert.Dispose(); };

			int count = 0;
			Button show = new Button { Text = "Show an alert", Location = new Point(20, 20), AutoSize = true };
			show.Click += delegate
			{
				count++;
				NLAlertItem item = new NLAlertItem("Alert " + count, "Click the i or the close button, or here.", SystemIcons.Information.ToBitmap(), null);
				alert.Items.Add(item);
				alert.Show(item);
			};
			page.Controls.Add(show);
		}
	}
}
