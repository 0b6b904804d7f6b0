/*
 * The NLWizard part of the example: a button that opens a three-page wizard (introduction, one
 * interior page, finish) as a dialog, then reports how it ended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		/// <summary>
		/// The dialog is not built here, only the button that opens it.
		/// </summary>
		private void AddWizard()
		{
			TabPage page = AddPage("Wizard");
			Button open = new Button { Text = "Open the wizard...", Location = new Point(20, 20), AutoSize = true };
			open.Click += delegate { OpenWizard(); };
			page.Controls.Add(open);
		}

		private void OpenWizard()
		{
			// The using block disposes the dialog with its wizard and controls once it closes, so
			// name.Text is read inside it.
			using (Form dialog = new Form())
			{
				dialog.Text = "Example wizard";
				dialog.ClientSize = new Size(520, 380);
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				// CenterParent takes effect because the dialog is shown below with this form as
				// its owner.
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.MaximizeBox = dialog.MinimizeBox = false;

				NLWizard wizard = new NLWizard();
				// The text styles the designer gives a wizard dropped on a form.
				NLWizardExteriorPageStyle exterior = wizard.WizardStyle.ExteriorPageStyle;
				exterior.TitleTextStyle.Font = new Font(exterior.TitleTextStyle.Font.FontFamily, 14.25F, FontStyle.Bold);
				exterior.DescriptionTextStyle.TextAlign = ContentAlignment.BottomLeft;
				exterior.DescriptionTextStyle.TextIndent.Left = 15;
				NLWizardInteriorPageStyle interior = wizard.WizardStyle.InteriorPageStyle;
				interior.HeaderTitleTextStyle.Font = new Font(interior.HeaderTitleTextStyle.Font, FontStyle.Bold);
				interior.HeaderTitleTextStyle.TextIndent.Bottom = 10;
				interior.HeaderDescriptionTextStyle.TextIndent.Left = 15;
				interior.HeaderDescriptionTextStyle.TextIndent.Top = 25;

				NLWizardIntroductionPage intro = new NLWizardIntroductionPage { Text = "Welcome to the example wizard", DescriptionText = "It asks for a name, then finishes." };
				NLWizardPage namePage = new NLWizardPage { Text = "Your name", DescriptionText = "Type the name to greet." };
				TextBox name = new TextBox { Location = new Point(0, 10), Width = 240, Text = "World" };
				namePage.Controls.Add(name);
				NLWizardFinishPage finish = new NLWizardFinishPage { Text = "All done", DescriptionText = "Click Finish to close the wizard." };
				NLWizardBasePage[] pages = new NLWizardBasePage[] { intro, namePage, finish };
				// Each page goes into Pages, in the order introduction, name, finish, and into
				// Controls, so that it is also a child control of the wizard.
				wizard.Pages.AddRange(pages);
				wizard.Controls.AddRange(pages);

				dialog.Controls.Add(wizard);

				// The buttons where the designer puts them once the wizard fills the dialog: in the footer, right-aligned.
				Button back = new Button { Bounds = new Rectangle(260, 343, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
				// The three 75 by 23 buttons sit 10 pixels apart, at 260 to 335, 345 to 420 and
				// 430 to 505, leaving 15 pixels to the right edge at 520 and 14 from their bottom
				// at 366 to 380; the anchors keep them there when the wizard resizes.
				Button next = new Button { Bounds = new Rectangle(345, 343, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
				Button cancel = new Button { Bounds = new Rectangle(430, 343, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Text = wizard.CancelText };
				back.Text = wizard.BackText;
				wizard.Controls.AddRange(new Control[] { back, next, cancel });
				wizard.BackButton = back;
				wizard.NextFinishButton = next;
				wizard.CancelButton = cancel;

				// Stays empty unless Canceled fires, which is how the outcome below tells a cancel
				// from a plain close; a page with an empty Text would count as a plain close.
				string canceledOn = "";
				wizard.Canceled += delegate(object sender, NLWizardEventArgs e) { canceledOn = e.Page.Text; };

				// The name is reported only when the dialog ends with OK; otherwise the message
				// depends on whether Canceled was seen.
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Report("Wizard finished (OK): hello, " + name.Text + "!");
				else if (canceledOn != "")
					Report("Wizard cancelled (" + dialog.DialogResult + ") on the page '" + canceledOn + "'.");
				else
					Report("Wizard closed without finishing.");
			}
		}
	}
}
