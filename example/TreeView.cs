/*
 * The example's "Tree" page: an NLTreeView with a header, check boxes whose children follow their
 * parent, a group of radio buttons, images, descriptions and tooltips, three levels deep. The
 * selected node's path and the last check change are shown in a label and in the status bar.
 * Labels can be edited with F2 and nodes dragged to another place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib.Example
{
	public partial class ExampleForm
	{
		private void AddTreeView()
		{
			TabPage page = AddPage("Tree");

			// TreeFolder, TreeFile and the Build options refer to these three keys through
			// ImageKey and ExpandedImageKey; 32 bit depth keeps the transparent corners of the
			// drawn swatches.
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.Images.Add("folder", TreeSwatch(Color.Goldenrod, true));
			images.Images.Add("open", TreeSwatch(Color.Gold, true));
			images.Images.Add("file", TreeSwatch(Color.SteelBlue, false));

			NLTreeView tree = new NLTreeView();
			tree.SetBounds(20, 20, 320, 420);
			tree.Text = "Project";
			tree.HeaderStyle.Visible = true;
			tree.HeaderStyle.TextStyle.Font = new Font(tree.Font, FontStyle.Bold);
			tree.ContainerStyle.BackgroundStyle.GradientStartColor = Color.White;
			tree.ContainerStyle.BackgroundStyle.GradientEndColor = Color.AliceBlue;
			tree.ImageList = images;
			tree.ShowChecks = true;
			tree.CheckParentChildRelation = true;
			tree.AllowEdit = true;
			tree.AllowDrop = true;
			tree.NodeStyle.SelectionStyle.SelectedStyle.BackgroundStyle.GradientStartColor = Color.FromArgb(255, 244, 204);
			tree.NodeStyle.SelectionStyle.SelectedStyle.BackgroundStyle.GradientEndColor = Color.FromArgb(255, 208, 120);

			// All nodes are built and the first levels expanded between BeginUpdate and EndUpdate,
			// which must stay paired.
			tree.BeginUpdate();
			NLTreeNode source = TreeFolder("Source", "Code of the application");
			NLTreeNode controls = TreeFolder("Controls", null);
			controls.Nodes.AddRange(new NLTreeNode[] { TreeFile("TreeView.cs"), TreeFile("Wizard.cs"), TreeFile("Alert.cs") });
			source.Nodes.Add(controls);
			source.Nodes.AddRange(new NLTreeNode[] { TreeFile("Program.cs"), TreeFile("Settings.cs") });
			NLTreeNode tests = TreeFolder("Tests", "Run under Mono");
			tests.Nodes.AddRange(new NLTreeNode[] { TreeFile("TreeViewTests.cs"), TreeFile("WizardTests.cs") });
			NLTreeNode build = TreeFolder("Build", "Pick one");
			// Debug and Release are radio button nodes under Build; only the first is checked at
			// the start, through Nodes[0].
			foreach (string configuration in new string[] { "Debug", "Release" })
			{
				NLTreeNode option = new NLTreeNode(configuration);
				option.CheckType = NLTreeNodeCheckTypes.RadioButton;
				option.ImageKey = "file";
				build.Nodes.Add(option);
			}
			build.Nodes[0].Checked = true;
			tree.Nodes.AddRange(new NLTreeNode[] { source, tests, build });
			// Source and Controls are expanded so that the node selected at the end is shown;
			// Tests stays collapsed.
			source.Expand();
			controls.Expand();
			build.Expand();
			tree.EndUpdate();

			Label selected = new Label();
			selected.SetBounds(360, 20, 400, 60);
			selected.Text = "Click a node; F2 edits its label; drag a node to move it.";
			tree.NodeSelectionChanged += delegate(object sender, NLTreeViewEventArgs e)
			{
				// FullPath runs from the root node down, for instance from Source through Controls
				// to TreeView.cs; a null node, when nothing is selected, gets its own text.
				string text = (e.Node == null) ? "No node selected" : "Selected: " + e.Node.FullPath;
				selected.Text = text;
				Report(text);
			};
			tree.NodeCheckStateChanged += delegate(object sender, NLTreeViewEventArgs e)
			{
				// The state's enum name is put in lower case to fit the sentence.
				Report(e.Node.Text + " is " + e.Node.CheckState.ToString().ToLower());
			};
			// Chosen after the handlers are attached, so that TreeView.cs, the first file of
			// Controls, can show in the label from the start.
			tree.SelectedNode = controls.Nodes[0];

			page.Controls.Add(tree);
			page.Controls.Add(selected);
		}

		/// <summary>
		/// A folder with the closed and open pictures; a null description sets neither a
		/// description nor a tooltip, as for Controls, otherwise the tooltip reads, for instance,
		/// "Tests: Run under Mono".
		/// </summary>
		private static NLTreeNode TreeFolder(string text, string description)
		{
			NLTreeNode node = new NLTreeNode(text);
			node.ImageKey = "folder";
			node.ExpandedImageKey = "open";
			if (description != null)
			{
				node.DescriptionText = description;
				node.ToolTipText = text + ": " + description;
			}
			return node;
		}

		/// <summary>
		/// A leaf with the page picture and a tooltip such as "File Program.cs".
		/// </summary>
		private static NLTreeNode TreeFile(string text)
		{
			NLTreeNode node = new NLTreeNode(text);
			node.ImageKey = "file";
			node.ToolTipText = "File " + text;
			return node;
		}

		/// <summary>A 16x16 picture: a folder (a tab over a box) or a page.</summary>
		private static Bitmap TreeSwatch(Color color, bool folder)
		{
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (SolidBrush brush = new SolidBrush(color))
			{
				if (folder)
				{
					// The tab, 6 pixels wide from row 3, overlaps the top row of the box, which
					// spans columns 1 to 14 and rows 5 to 13.
					g.FillRectangle(brush, 1, 3, 6, 3);
					g.FillRectangle(brush, 1, 5, 14, 9);
				}
				else
				{
					g.FillRectangle(Brushes.White, 3, 1, 10, 14);
					g.DrawRectangle(Pens.Gray, 3, 1, 10, 14);
					// Lines at rows 4, 7, 10 and 13; the next step, 16, is past the page.
					for (int y = 4; y < 14; y += 3)
						g.DrawLine(new Pen(color), 5, y, 11, y);
				}
			}
			return bitmap;
		}
	}
}
