/*
 * QuickAccessMenuButton: the quick-access menu (QAM) of the library's designers. It owns the
 * context menu (MyQAMMenu) and, for a designer whose component is a control, the small button
 * drawn in the top-right corner of the selected control that opens it (the designer paints it from
 * OnPaintAdornments and passes it the left clicks it receives); a designer without a control opens
 * the menu from a designer verb. The base menu is
 *
 *   [0] the title (the component's type name)      MnTitle
 *   [1] Style, a submenu the designers fill        MnStyle
 *   [2] Load Style...                              MnLoadStyle
 *   [3] Save Style...                              MnSaveStyle
 *
 * Designers insert their own commands at index 1 (so Items[1] is Style only until they do), fill
 * Items[1].DropDownItems with style presets, or remove items 1 to 3. Clicking a top-level item
 * raises MenuItemClicked; opening the menu raises MenuOpening. For designers that only supply
 * preset XML (GetItemStyleXML) the button fills the Style submenu itself and applies the chosen
 * preset. Styles are applied in one designer transaction, between component change notifications
 * and inside a BeginInit/EndInit batch, with Common.XmlSerializer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common.Design
{
	/// <summary>
	/// Returns the XML of a style preset from its name ("Office2007ModernBlue", "CoolBlue"...), or an
	/// empty string when the designer has no such preset.
	/// </summary>
	public delegate string StylePresetSource(string itemName);

	/// <summary>
	/// The quick-access menu of a designer and the button that opens it.
	/// </summary>
	public class QuickAccessMenuButton : IDisposable
	{
		#region Constants

		/// <summary>The width and height of the button, in pixels.</summary>
		public const int ButtonSize = 15;

		/// <summary>The distance between the button and the top and right edges of the control.</summary>
		private const int ButtonMargin = 2;

		/// <summary>
		/// The presets the Style submenu offers when the designer supplies preset XML: the name given
		/// to GetItemStyleXML and the menu text. The first six go into the "Office 2007" submenu.
		/// </summary>
		private static readonly string[,] PresetNames = new string[,]
		{
			{ "Office2007ModernBlue", "Modern Blue" },
			{ "Office2007ClassicBlue", "Classic Blue" },
			{ "Office2007ModernSilver", "Modern Silver" },
			{ "Office2007ClassicSilver", "Classic Silver" },
			{ "Office2007ModernBlack", "Modern Black" },
			{ "Office2007ClassicBlack", "Classic Black" },
			{ "Office2003", "Office 2003" },
			{ "CoolBlue", "Cool Blue" },
			{ "SoftXP", "Soft XP" },
			{ "BurningRed", "Burning Red" },
			{ "IceBlue", "Ice Blue" },
			{ "LiveGreen", "Live Green" }
		};

		private const int Office2007PresetCount = 6;

		#endregion

		#region Fields

		private IComponent PComponent;
		private Control PControl;
		private ContextMenuStrip PMenu;
		private ToolStripLabel PTitle;
		private Font PTitleFont;
		private StylePresetSource PPresetSource;
		private ISelectionService PSelectionService;
		private bool PSelected;

		#endregion

		#region Events

		/// <summary>Raised when a top-level item of the menu is clicked.</summary>
		public event ToolStripItemClickedEventHandler MenuItemClicked;

		/// <summary>Raised when the menu is about to open, so that its items can be updated.</summary>
		public event EventHandler MenuOpening;

		#endregion

		#region Constructor - Dispose

		/// <summary>
		/// Builds the menu of a designer's component.
		/// </summary>
		/// <param name="component">The component the designer designs.</param>
		/// <param name="presetSource">Where the Style presets come from; null when the designer fills
		/// the Style submenu itself.</param>
		public QuickAccessMenuButton(IComponent component, StylePresetSource presetSource)
		{
			this.PComponent = component;
			this.PControl = component as Control;
			this.PPresetSource = presetSource;

			this.PMenu = new ContextMenuStrip();
			this.PMenu.Name = "MyQAMMenu";
			this.PMenu.ShowImageMargin = true;

			this.PTitle = new ToolStripLabel(component.GetType().Name + " Tasks");
			this.PTitle.Name = "MnTitle";
			this.PTitleFont = new Font(this.PMenu.Font, FontStyle.Bold);
			this.PTitle.Font = this.PTitleFont;
			this.PMenu.Items.Add(this.PTitle);

			ToolStripMenuItem MyStyleMenu = new ToolStripMenuItem("Style", null, null, "MnStyle");
			this.PMenu.Items.Add(MyStyleMenu);
			this.PMenu.Items.Add(new ToolStripMenuItem("Load Style...", null, new EventHandler(this.MnLoadStyle_Click), "MnLoadStyle"));
			this.PMenu.Items.Add(new ToolStripMenuItem("Save Style...", null, new EventHandler(this.MnSaveStyle_Click), "MnSaveStyle"));

			if (presetSource != null)
			{
				this.AddPresetItems(MyStyleMenu);
			}

			this.PMenu.Opening += new CancelEventHandler(this.PMenu_Opening);
			this.PMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.PMenu_ItemClicked);

			// The button is drawn only while the control is selected.
			if (this.PControl != null && component.Site != null)
			{
				this.PSelectionService = (ISelectionService)component.Site.GetService(typeof(ISelectionService));
				if (this.PSelectionService != null)
				{
					this.PSelectionService.SelectionChanged += new EventHandler(this.SelectionService_SelectionChanged);
					this.PSelected = this.PSelectionService.GetComponentSelected(component);
				}
			}
		}

		public void Dispose()
		{
			// A design container left to its finalizer disposes its designers at the end of the
			// process, when the window system may be gone: the menu is then left to the process exit.
			if (Environment.HasShutdownStarted)
			{
				return;
			}
			if (this.PSelectionService != null)
			{
				this.PSelectionService.SelectionChanged -= new EventHandler(this.SelectionService_SelectionChanged);
				this.PSelectionService = null;
			}
			if (this.PMenu != null)
			{
				this.PMenu.Opening -= new CancelEventHandler(this.PMenu_Opening);
				this.PMenu.ItemClicked -= new ToolStripItemClickedEventHandler(this.PMenu_ItemClicked);
				// The items measure their text while the menu disposes them, so the title goes back
				// to the menu's font first: the bold font may already be finalized when a design
				// container is disposed by its finalizer.
				this.PTitle.Font = null;
				this.PMenu.Dispose();
				this.PMenu = null;
			}
			if (this.PTitleFont != null)
			{
				this.PTitleFont.Dispose();
				this.PTitleFont = null;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The menu. Items[1] is the Style submenu until a designer inserts its own items before it.
		/// </summary>
		public ContextMenuStrip MyQAMMenu
		{
			get { return this.PMenu; }
		}

		/// <summary>
		/// True when the button is drawn: the component is a control and it is selected.
		/// </summary>
		public bool Visible
		{
			get { return (this.PControl != null) && this.PSelected; }
		}

		/// <summary>
		/// Where the button is, in client coordinates of the control (its top-right corner, or its
		/// top-left corner when the control is right to left). Empty for a component without a control.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				if (this.PControl == null)
				{
					return Rectangle.Empty;
				}
				Rectangle MyClient = this.PControl.ClientRectangle;
				int MyLeft = (this.PControl.RightToLeft == RightToLeft.Yes)
					? MyClient.Left + ButtonMargin
					: MyClient.Right - ButtonMargin - ButtonSize;
				return new Rectangle(Math.Max(MyClient.Left, MyLeft), MyClient.Top + ButtonMargin, ButtonSize, ButtonSize);
			}
		}

		#endregion

		#region Button

		/// <summary>
		/// True when a point (client coordinates of the control) is on the visible button.
		/// </summary>
		public bool HitTest(Point point)
		{
			return this.Visible && this.Bounds.Contains(point);
		}

		/// <summary>
		/// Draws the button, when it is visible, on a graphics of the control's client area: a small
		/// framed square with an arrow pointing to where the menu opens.
		/// </summary>
		public void Paint(Graphics graphics)
		{
			if (!this.Visible)
			{
				return;
			}

			Rectangle MyBounds = this.Bounds;
			GraphicsState MyState = graphics.Save();
			try
			{
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				using (LinearGradientBrush MyBrush = new LinearGradientBrush(MyBounds, SystemColors.Window, SystemColors.ControlLight, LinearGradientMode.Vertical))
				{
					graphics.FillRectangle(MyBrush, MyBounds);
				}
				using (Pen MyPen = new Pen(SystemColors.ControlDarkDark))
				{
					graphics.DrawRectangle(MyPen, MyBounds.X, MyBounds.Y, MyBounds.Width - 1, MyBounds.Height - 1);
				}

				// A right-pointing arrow (left-pointing for right to left), centred.
				float MyCenterX = MyBounds.X + MyBounds.Width / 2f;
				float MyCenterY = MyBounds.Y + MyBounds.Height / 2f;
				float MyDirection = (this.PControl.RightToLeft == RightToLeft.Yes) ? -1f : 1f;
				PointF[] MyArrow = new PointF[]
				{
					new PointF(MyCenterX - 2f * MyDirection, MyCenterY - 4f),
					new PointF(MyCenterX + 2.5f * MyDirection, MyCenterY),
					new PointF(MyCenterX - 2f * MyDirection, MyCenterY + 4f)
				};
				using (SolidBrush MyArrowBrush = new SolidBrush(SystemColors.ControlText))
				{
					graphics.FillPolygon(MyArrowBrush, MyArrow);
				}
			}
			finally
			{
				graphics.Restore(MyState);
			}
		}

		/// <summary>
		/// Handles a left click at a point of the control (client coordinates): when it is on the
		/// button, opens the menu beside the button and returns true.
		/// </summary>
		public bool OnMouseDown(Point point)
		{
			if (!this.HitTest(point))
			{
				return false;
			}
			Rectangle MyBounds = this.Bounds;
			Point MyLocation = (this.PControl.RightToLeft == RightToLeft.Yes)
				? new Point(MyBounds.Left, MyBounds.Bottom)
				: new Point(MyBounds.Right, MyBounds.Top);
			this.ShowMenu(this.PControl.PointToScreen(MyLocation));
			return true;
		}

		private void SelectionService_SelectionChanged(object sender, EventArgs e)
		{
			bool MySelected = (this.PSelectionService != null) && this.PSelectionService.GetComponentSelected(this.PComponent);
			if (MySelected == this.PSelected)
			{
				return;
			}
			this.PSelected = MySelected;
			if (this.PControl != null && this.PControl.IsHandleCreated)
			{
				this.PControl.Invalidate(this.Bounds);
			}
		}

		#endregion

		#region Menu

		/// <summary>
		/// Opens the menu at a point of the screen (for instance the mouse position, when a designer
		/// verb opens it).
		/// </summary>
		public void ShowMenu(Point screenLocation)
		{
			if (this.PMenu == null)
			{
				return;
			}
			// Opening raises MenuOpening, which lets the designers update their items first.
			this.PMenu.Show(screenLocation);
		}

		private void PMenu_Opening(object sender, CancelEventArgs e)
		{
			if (this.PPresetSource != null)
			{
				this.UpdatePresetItems();
			}
			if (this.MenuOpening != null)
			{
				this.MenuOpening(this, EventArgs.Empty);
			}
			HideRedundantSeparators(this.PMenu.Items);
		}

		private void PMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (this.MenuItemClicked != null)
			{
				this.MenuItemClicked(this, e);
			}
		}

		/// <summary>
		/// Hides the separators that would show first, last or right after another separator (once
		/// designers have removed or hidden items), and shows the others again.
		/// </summary>
		private static void HideRedundantSeparators(ToolStripItemCollection items)
		{
			ToolStripItem MyPrevious = null;
			ToolStripSeparator MyLastSeparator = null;
			foreach (ToolStripItem MyItem in items)
			{
				if (MyItem is ToolStripSeparator)
				{
					bool MyShow = (MyPrevious != null) && !(MyPrevious is ToolStripSeparator);
					MyItem.Visible = MyShow;
					if (MyShow)
					{
						MyPrevious = MyItem;
						MyLastSeparator = (ToolStripSeparator)MyItem;
					}
				}
				else if (MyItem.Available)
				{
					MyPrevious = MyItem;
				}
			}
			if (MyLastSeparator != null && MyPrevious == MyLastSeparator)
			{
				MyLastSeparator.Visible = false;
			}
		}

		#endregion

		#region Style presets

		private void AddPresetItems(ToolStripMenuItem styleMenu)
		{
			ToolStripMenuItem MyOffice2007Menu = new ToolStripMenuItem("Office 2007", null, null, "MnOffice2007Style");
			styleMenu.DropDownItems.Add(MyOffice2007Menu);
			styleMenu.DropDownItems.Add(new ToolStripSeparator());

			for (int i = 0; i < PresetNames.GetLength(0); i++)
			{
				ToolStripMenuItem MyItem = new ToolStripMenuItem(PresetNames[i, 1], null, new EventHandler(this.PresetItem_Click), "Mn" + PresetNames[i, 0] + "Style");
				MyItem.Tag = PresetNames[i, 0];
				if (i < Office2007PresetCount)
				{
					MyOffice2007Menu.DropDownItems.Add(MyItem);
				}
				else
				{
					styleMenu.DropDownItems.Add(MyItem);
				}
			}
		}

		/// <summary>
		/// Shows only the presets the designer has XML for, and hides the Style submenu (or its
		/// Office 2007 part) when none is left.
		/// </summary>
		private void UpdatePresetItems()
		{
			ToolStripMenuItem MyStyleMenu = this.FindItem("MnStyle");
			if (MyStyleMenu == null)
			{
				return;
			}
			ToolStripMenuItem MyOffice2007Menu = MyStyleMenu.DropDownItems["MnOffice2007Style"] as ToolStripMenuItem;
			int MyCount = 0;
			int MyOffice2007Count = 0;
			for (int i = 0; i < PresetNames.GetLength(0); i++)
			{
				string MyName = "Mn" + PresetNames[i, 0] + "Style";
				ToolStripItem MyItem = (i < Office2007PresetCount && MyOffice2007Menu != null)
					? MyOffice2007Menu.DropDownItems[MyName]
					: MyStyleMenu.DropDownItems[MyName];
				if (MyItem == null)
				{
					continue;
				}
				bool MyAvailable = !string.IsNullOrEmpty(this.PPresetSource(PresetNames[i, 0]));
				MyItem.Available = MyAvailable;
				if (MyAvailable)
				{
					MyCount++;
					if (i < Office2007PresetCount)
					{
						MyOffice2007Count++;
					}
				}
			}
			if (MyOffice2007Menu != null)
			{
				MyOffice2007Menu.Available = MyOffice2007Count > 0;
			}
			HideRedundantSeparators(MyStyleMenu.DropDownItems);
			// The base put the Office 2007 submenu, a separator and the other presets there; more
			// items are the subclass's own.
			int MyBaseItems = 2 + PresetNames.GetLength(0) - Office2007PresetCount;
			MyStyleMenu.Available = (MyCount > 0) || (MyStyleMenu.DropDownItems.Count > MyBaseItems);
		}

		private ToolStripMenuItem FindItem(string name)
		{
			return (this.PMenu != null) ? this.PMenu.Items[name] as ToolStripMenuItem : null;
		}

		private void PresetItem_Click(object sender, EventArgs e)
		{
			string MyXml = this.PPresetSource((string)((ToolStripItem)sender).Tag);
			if (string.IsNullOrEmpty(MyXml))
			{
				return;
			}
			try
			{
				XmlDocument MyDocument = new XmlDocument();
				MyDocument.XmlResolver = null;
				MyDocument.LoadXml(MyXml);
				this.ApplyStyle(MyDocument, "Apply Style");
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		#endregion

		#region Load and save

		private void MnLoadStyle_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog MyDialog = new OpenFileDialog())
			{
				MyDialog.Title = "Load Style";
				MyDialog.Filter = "Style files (*.xml)|*.xml|All files (*.*)|*.*";
				if (MyDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				try
				{
					XmlDocument MyDocument = new XmlDocument();
					MyDocument.XmlResolver = null;
					MyDocument.Load(MyDialog.FileName);
					this.ApplyStyle(MyDocument, "Load Style");
				}
				catch (Exception ex)
				{
					this.ShowError(ex);
				}
			}
		}

		private void MnSaveStyle_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog MyDialog = new SaveFileDialog())
			{
				MyDialog.Title = "Save Style";
				MyDialog.Filter = "Style files (*.xml)|*.xml|All files (*.*)|*.*";
				MyDialog.DefaultExt = "xml";
				MyDialog.FileName = (this.PComponent.Site != null ? this.PComponent.Site.Name : this.PComponent.GetType().Name) + ".xml";
				if (MyDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				try
				{
					XmlDocument MyDocument = new XmlDocument();
					XmlSerializer.SerializeObjectToXml(this.PComponent, MyDocument, true);
					MyDocument.Save(MyDialog.FileName);
				}
				catch (Exception ex)
				{
					this.ShowError(ex);
				}
			}
		}

		/// <summary>
		/// Applies a style document to the component as one undoable step: a designer transaction
		/// around the change notifications (reported on the VisualStyle property, or on the whole
		/// component when it has none) and a BeginInit/EndInit batch when the component supports it.
		/// </summary>
		public void ApplyStyle(XmlDocument styleDocument, string description)
		{
			IServiceProvider MyServices = this.PComponent.Site;
			IDesignerHost MyHost = (MyServices != null) ? (IDesignerHost)MyServices.GetService(typeof(IDesignerHost)) : null;
			IComponentChangeService MyChangeService = (MyServices != null) ? (IComponentChangeService)MyServices.GetService(typeof(IComponentChangeService)) : null;
			DesignerTransaction MyTransaction = (MyHost != null) ? MyHost.CreateTransaction(description) : null;
			try
			{
				MemberDescriptor MyMember = TypeDescriptor.GetProperties(this.PComponent)["VisualStyle"];
				if (MyChangeService != null)
				{
					MyChangeService.OnComponentChanging(this.PComponent, MyMember);
				}

				ISupportInitialize MyInit = this.PComponent as ISupportInitialize;
				if (MyInit != null)
				{
					MyInit.BeginInit();
				}
				try
				{
					XmlSerializer.DeSerializeObjectFromXML(this.PComponent, styleDocument);
				}
				finally
				{
					if (MyInit != null)
					{
						MyInit.EndInit();
					}
				}

				if (MyChangeService != null)
				{
					MyChangeService.OnComponentChanged(this.PComponent, MyMember, null, null);
				}
				if (MyTransaction != null)
				{
					MyTransaction.Commit();
					MyTransaction = null;
				}
				if (this.PControl != null)
				{
					this.PControl.Invalidate(true);
				}
			}
			finally
			{
				if (MyTransaction != null)
				{
					MyTransaction.Cancel();
				}
			}
		}

		private void ShowError(Exception ex)
		{
			IUIService MyUIService = (this.PComponent.Site != null) ? (IUIService)this.PComponent.Site.GetService(typeof(IUIService)) : null;
			if (MyUIService != null)
			{
				MyUIService.ShowError(ex);
			}
			else
			{
				MessageBox.Show(ex.Message, "Style", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
