/*
 * A breadcrumb bar: it shows the path from RootItem down to SelectedItem as a row of crumbs, with
 * the selected item's image at the start (the right with RightToLeft). Clicking a crumb selects it
 * (goes back to it); clicking the arrow of a crumb that has children opens a menu of those children
 * and choosing one selects it. When the crumbs do not fit, the leading ones are hidden and a "<<"
 * button lists them in a menu. ResetPathItems lays the crumbs out (VisiblePathItems with their
 * Bounds, HiddenPathItems); NLBreadCrumbRenderer paints them. Selection goes through SelectedItem,
 * which raises the cancellable SelectedItemChanging before it commits and SelectedItemChanged after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Shows the path to an item of an item tree and lets the user navigate along it.
	/// </summary>
	[ToolboxItem(true)]
	[Designer(typeof(NLBreadCrumbDesigner))]
	[LicenseProvider(typeof(KWF1LicenseProvider))]
	[DefaultEvent("SelectedItemChanged")]
	public class NLBreadCrumb : KControlBase
	{
		#region Constants

		/// <summary>Width of the arrow zone of an item that has children, where the renderer draws its arrow.</summary>
		internal const int ArrowZoneWidth = 12;
		/// <summary>Pixels added to the measured text width of an item.</summary>
		private const int TextMargin = 6;

		#endregion

		#region Fields

		/// <summary>
		/// The top of the item tree, joined to this bar through MyParentBreadCrumb. It is never
		/// replaced, so the designer serializes its content and the item editor writes into it.
		/// </summary>
		protected NLBreadCrumbItem PRootItem;
		/// <summary>
		/// The last item of the path; null shows an empty bar. Starts as RootItem.
		/// </summary>
		protected NLBreadCrumbItem PSelectedItem;
		protected NLBreadCrumbItemStyle PItemStyle = new NLBreadCrumbItemStyle();
		protected BorderStyle PBorderStyle = new BorderStyle();
		protected ControlVisualStyles PItemVisualStyle = ControlVisualStyles.Office2007;
		protected Office2007Schemes PItemOffice2007Scheme = Office2007Schemes.Blue;
		protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Blue;

		/// <summary>
		/// The path from the root to the selected item, less the hidden leading items, in path
		/// order; each has its Bounds set by ResetPathItems.
		/// </summary>
		private List<NLBreadCrumbItem> PVisiblePathItems = new List<NLBreadCrumbItem>();
		/// <summary>The leading items of the path that do not fit, in path order.</summary>
		private List<NLBreadCrumbItem> PHiddenPathItems = new List<NLBreadCrumbItem>();

		private NLBreadCrumbRenderer PRenderer;
		private HiddenArrowsPaintTypes PHiddenArrowsPaintType = HiddenArrowsPaintTypes.Normal;
		/// <summary>The item the left button went down on; it stays set while its menu is open.</summary>
		private NLBreadCrumbItem PMouseDownItem;
		/// <summary>True while a menu of children or of hidden items is open.</summary>
		private bool PMenuDisplayed;
		/// <summary>The open (or last) menu of children or hidden items.</summary>
		internal ContextMenuStrip MyMenu;

		#endregion

		#region Events

		[Description("Occurs whenever the SelectedItem is about to change; it can be cancelled."), Category("Action")]
		public event NLBreadCrumbCancelEventHandler SelectedItemChanging;
		[Description("Occurs whenever the SelectedItem is changed."), Category("Action")]
		public event NLBreadCrumbEventHandler SelectedItemChanged;

		#endregion

		#region Constructor

		public NLBreadCrumb()
		{
			// The license check runs only when the constructor is called from another assembly.
			if (Assembly.GetCallingAssembly() != typeof(NLBreadCrumb).Assembly)
			{
				KWF1LicenseProvider.CheckLicense(typeof(NLBreadCrumb), this);
			}

			PRenderer = new NLBreadCrumbRenderer(this);
			PRootItem = new NLBreadCrumbItem();
			PRootItem.MyParentBreadCrumb = this;
			PSelectedItem = PRootItem;
			PItemStyle.Parent = this;
			PBorderStyle.Parent = this;
			ResetPathItems();
		}

		protected override Size DefaultSize
		{
			get { return new Size(300, 25); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (MyMenu != null))
			{
				MyMenu.Dispose();
				MyMenu = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		[Category("Data")]
		[Description("Indicates the root of the item tree shown by the bar.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(NLBreadCrumbItemEditor), typeof(UITypeEditor))]
		public NLBreadCrumbItem RootItem
		{
			get
			{
				return PRootItem;
			}
		}

		/// <summary>
		/// The item the path leads to. Setting it raises SelectedItemChanging (which may cancel),
		/// lays the path out again and raises SelectedItemChanged. The item must be RootItem or lie
		/// under it; null empties the bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NLBreadCrumbItem SelectedItem
		{
			get
			{
				return PSelectedItem;
			}
			set
			{
				if (value == PSelectedItem)
				{
					return;
				}
				if ((value != null) && !IsInTree(value))
				{
					throw new ArgumentException("The item is not RootItem or an item under it.");
				}
				NLBreadCrumbCancelEventArgs MyCancelArgs = new NLBreadCrumbCancelEventArgs(value, false);
				if (SelectedItemChanging != null)
				{
					SelectedItemChanging(this, MyCancelArgs);
				}
				if (MyCancelArgs.Cancel)
				{
					return;
				}
				PSelectedItem = value;
				ResetPathItems(value);
				if (SelectedItemChanged != null)
				{
					SelectedItemChanged(this, new NLBreadCrumbEventArgs(value));
				}
				Invalidate();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<NLBreadCrumbItem> VisiblePathItems
		{
			get
			{
				return PVisiblePathItems;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<NLBreadCrumbItem> HiddenPathItems
		{
			get
			{
				return PHiddenPathItems;
			}
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style of the items.")]
		public NLBreadCrumbItemStyle ItemStyle
		{
			get
			{
				return PItemStyle;
			}
			set
			{
				PItemStyle = value;
				PItemStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeItemStyle()
		{
			return !PItemStyle.IsDefault;
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the BorderStyle of the control.")]
		public BorderStyle BorderStyle
		{
			get
			{
				return PBorderStyle;
			}
			set
			{
				PBorderStyle = value;
				PBorderStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBorderStyle()
		{
			return !PBorderStyle.IsDefault;
		}

		[Category("Appearance"), Description("Indicates the VisualStyle of the bar and its items: Office2007 and Office2003 use the schemes, Classic the ItemStyle.")]
		[DefaultValue(ControlVisualStyles.Office2007)]
		public ControlVisualStyles ItemVisualStyle
		{
			get
			{
				return PItemVisualStyle;
			}
			set
			{
				PItemVisualStyle = value;
				Invalidate();
			}
		}

		[Category("Appearance"), Description("Indicates the Office2007 Color Scheme used if ItemVisualStyle is Office2007.")]
		[DefaultValue(Office2007Schemes.Blue)]
		public Office2007Schemes ItemOffice2007Scheme
		{
			get
			{
				return PItemOffice2007Scheme;
			}
			set
			{
				PItemOffice2007Scheme = value;
				Invalidate();
			}
		}

		[Category("Appearance"), Description("Indicates the Office2003 Color Scheme used if ItemVisualStyle is Office2003.")]
		[DefaultValue(Office2003Schemes.Blue)]
		public Office2003Schemes Office2003Scheme
		{
			get
			{
				return POffice2003Scheme;
			}
			set
			{
				POffice2003Scheme = value;
				Invalidate();
			}
		}

		internal NLBreadCrumbRenderer Renderer
		{
			get
			{
				return PRenderer;
			}
		}

		internal HiddenArrowsPaintTypes HiddenArrowsPaintType
		{
			get
			{
				return PHiddenArrowsPaintType;
			}
			set
			{
				if (PHiddenArrowsPaintType != value)
				{
					PHiddenArrowsPaintType = value;
					Invalidate();
				}
			}
		}

		internal NLBreadCrumbItem MouseDownItem
		{
			get
			{
				return PMouseDownItem;
			}
		}

		internal bool MenuDisplayed
		{
			get
			{
				return PMenuDisplayed;
			}
		}

		#endregion

		#region Layout

		/// <summary>
		/// A style change may change the item widths (the font), so the path is laid out again.
		/// </summary>
		public override void DoRefresh()
		{
			ResetPathItems();
			base.DoRefresh();
		}

		public void ResetPathItems()
		{
			ResetPathItems(PSelectedItem);
		}

		/// <summary>
		/// Lays out the path from RootItem to the item: each item is as wide as its text in
		/// ItemStyle.TextStyle.Font, plus the arrow zone when it has children. Items follow each other
		/// after the image rectangle (from the right with RightToLeft); when they do not all fit, the
		/// leading ones go to HiddenPathItems and the rest start after the hidden items button. The
		/// item itself always stays visible.
		/// </summary>
		public void ResetPathItems(NLBreadCrumbItem item)
		{
			List<NLBreadCrumbItem> MyPath = new List<NLBreadCrumbItem>();
			for (NLBreadCrumbItem MyItem = item; MyItem != null; MyItem = ParentOf(MyItem))
			{
				MyPath.Insert(0, MyItem);
			}
			// An item that leaves the path forgets its hover or pressed look.
			foreach (NLBreadCrumbItem MyOld in PVisiblePathItems)
			{
				if (!MyPath.Contains(MyOld))
				{
					MyOld.PPaintType = ItemPaintTypes.Normal;
				}
			}
			PVisiblePathItems.Clear();
			PHiddenPathItems.Clear();

			int[] MyWidths = new int[MyPath.Count];
			int MyTotal = 0;
			using (Bitmap MyBitmap = new Bitmap(1, 1))
			using (Graphics MyGraphics = Graphics.FromImage(MyBitmap))
			{
				TextStyle MyTextStyle = PItemStyle.TextStyle;
				for (int i = 0; i < MyPath.Count; i++)
				{
					int MyWidth = MyTextStyle.TextIndent.Left + MyTextStyle.TextIndent.Right + TextMargin;
					if (!string.IsNullOrEmpty(MyPath[i].Text))
					{
						MyWidth += (int)Math.Ceiling(MyGraphics.MeasureString(MyPath[i].Text, MyTextStyle.Font).Width);
					}
					if (MyPath[i].Items.Count > 0)
					{
						MyWidth += ArrowZoneWidth;
					}
					MyWidths[i] = MyWidth;
					MyTotal += MyWidth;
				}
			}

			Rectangle MyClient = ClientRectangle;
			bool MyRightToLeft = (RightToLeft == RightToLeft.Yes);
			Rectangle MyImage = PRenderer.ImageRectangle;
			// The far end: the last item's closing line stays inside the control.
			int MyEnd = MyRightToLeft ? MyClient.Left + 1 : MyClient.Right - 2;
			int MyStart;
			if (MyRightToLeft)
			{
				MyStart = MyImage.IsEmpty ? MyClient.Right - 2 : MyImage.Left - 1;
			}
			else
			{
				MyStart = MyImage.IsEmpty ? MyClient.Left + 1 : MyImage.Right + 1;
			}

			int MyFirst = 0;
			if (MyTotal > Math.Abs(MyEnd - MyStart))
			{
				// Some must hide: the items start at the far side of the hidden items button.
				Rectangle MyArrows = PRenderer.ArrowsRectangle;
				MyStart = MyRightToLeft ? MyArrows.Left : MyArrows.Right;
				while ((MyFirst < MyPath.Count - 1) && (MyTotal > Math.Abs(MyEnd - MyStart)))
				{
					MyTotal -= MyWidths[MyFirst];
					MyFirst++;
				}
			}

			int MyX = MyStart;
			for (int i = 0; i < MyPath.Count; i++)
			{
				if (i < MyFirst)
				{
					MyPath[i].Bounds = Rectangle.Empty;
					PHiddenPathItems.Add(MyPath[i]);
					continue;
				}
				if (MyRightToLeft)
				{
					MyX -= MyWidths[i];
					MyPath[i].Bounds = new Rectangle(MyX, MyClient.Top + 1, MyWidths[i], MyClient.Height - 2);
				}
				else
				{
					MyPath[i].Bounds = new Rectangle(MyX, MyClient.Top + 1, MyWidths[i], MyClient.Height - 2);
					MyX += MyWidths[i];
				}
				PVisiblePathItems.Add(MyPath[i]);
			}
			Invalidate();
		}

		/// <summary>The item whose Items hold this item; null for the root.</summary>
		private static NLBreadCrumbItem ParentOf(NLBreadCrumbItem item)
		{
			return (item.OwnerCollection != null) ? item.OwnerCollection.OwnerCrumbBarItem : null;
		}

		/// <summary>True when the item is RootItem or can be reached from it through the Items collections.</summary>
		internal bool IsInTree(NLBreadCrumbItem item)
		{
			NLBreadCrumbItem MyItem = item;
			while (MyItem != PRootItem)
			{
				if ((MyItem == null) || (MyItem.OwnerCollection == null) || !MyItem.OwnerCollection.Contains(MyItem))
				{
					return false;
				}
				MyItem = MyItem.OwnerCollection.OwnerCrumbBarItem;
			}
			return true;
		}

		/// <summary>
		/// Called by an item collection after items were removed from it or it was cleared. When the
		/// selected item went with them, the owner of the collection (the nearest item still in the
		/// tree) becomes selected: a removal cannot be vetoed, so only SelectedItemChanged is raised.
		/// </summary>
		internal void OnItemsRemoved(NLBreadCrumbItem owner)
		{
			if ((PMouseDownItem != null) && !IsInTree(PMouseDownItem))
			{
				PMouseDownItem = null;
			}
			if ((PSelectedItem != null) && !IsInTree(PSelectedItem))
			{
				PSelectedItem = ((owner != null) && IsInTree(owner)) ? owner : PRootItem;
				ResetPathItems();
				if (SelectedItemChanged != null)
				{
					SelectedItemChanged(this, new NLBreadCrumbEventArgs(PSelectedItem));
				}
				return;
			}
			ResetPathItems();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ResetPathItems();
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			ResetPathItems();
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics MyGraphics = e.Graphics;
			Rectangle MyRectangle = ClientRectangle;
			if ((MyRectangle.Width <= 0) || (MyRectangle.Height <= 0))
			{
				return;
			}

			SmoothingMode MyOldMode = MyGraphics.SmoothingMode;
			MyGraphics.SmoothingMode = (PBorderStyle.SmoothingMode == SmoothingModes.AntiAlias) ? SmoothingMode.AntiAlias : SmoothingMode.HighQuality;
			using (GraphicsPath MyPath = PBorderStyle.GetGraphicsPath(MyRectangle))
			{
				// The bar's ground: ItemStyle.BackgroundStyle, or the scheme's button look.
				switch (PItemVisualStyle)
				{
					case ControlVisualStyles.Office2007:
						PItemStyle.BackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, MyRectangle, MyPath,
							PItemOffice2007Scheme, Office2007BackgroundItem.Button, ControlStates.Normal, false);
						break;
					case ControlVisualStyles.Office2003:
						PItemStyle.BackgroundStyle.PaintOffice2003Path(MyGraphics, MyRectangle, MyPath,
							POffice2003Scheme, ControlStates.Normal, false);
						break;
					default:
						PItemStyle.BackgroundStyle.PaintPath(MyGraphics, MyPath, MyRectangle, false);
						break;
				}

				// Image, hidden items button and items, kept inside the outline; lines drawn crisp.
				MyGraphics.SmoothingMode = SmoothingMode.None;
				Region MyOldClip = MyGraphics.Clip;
				MyGraphics.SetClip(MyPath, CombineMode.Intersect);
				PRenderer.DrawCrumbBarBackground(e);
				foreach (NLBreadCrumbItem MyItem in PVisiblePathItems)
				{
					MyItem.OnPaint(e);
				}
				MyGraphics.Clip = MyOldClip;

				MyGraphics.SmoothingMode = (PBorderStyle.SmoothingMode == SmoothingModes.AntiAlias) ? SmoothingMode.AntiAlias : SmoothingMode.HighQuality;
				switch (PItemVisualStyle)
				{
					case ControlVisualStyles.Office2007:
						PBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, MyPath, PItemOffice2007Scheme, ControlStates.Normal);
						break;
					default:
						PBorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null,
							(PItemVisualStyle == ControlVisualStyles.Office2003), Office2003BorderColors.Normal);
						break;
				}
			}
			MyGraphics.SmoothingMode = MyOldMode;
		}

		#endregion

		#region Mouse

		/// <summary>The arrow zone of an item with children: its last 12 px (its first with RightToLeft).</summary>
		internal Rectangle GetArrowRectangle(NLBreadCrumbItem item)
		{
			Rectangle MyBounds = item.Bounds;
			if (item.Items.Count == 0)
			{
				return Rectangle.Empty;
			}
			if (RightToLeft == RightToLeft.Yes)
			{
				return new Rectangle(MyBounds.Left, MyBounds.Top, ArrowZoneWidth, MyBounds.Height);
			}
			return new Rectangle(MyBounds.Right - ArrowZoneWidth, MyBounds.Top, ArrowZoneWidth, MyBounds.Height);
		}

		/// <summary>
		/// The visible item under the point, or null; onArrow tells whether the point is in its
		/// arrow zone.
		/// </summary>
		internal NLBreadCrumbItem HitTest(Point point, out bool onArrow)
		{
			onArrow = false;
			foreach (NLBreadCrumbItem MyItem in PVisiblePathItems)
			{
				if (MyItem.Bounds.Contains(point))
				{
					onArrow = GetArrowRectangle(MyItem).Contains(point);
					return MyItem;
				}
			}
			return null;
		}

		/// <summary>True when the point is on the hidden items button (shown only when items are hidden).</summary>
		private bool OnHiddenArrows(Point point)
		{
			return (PHiddenPathItems.Count > 0) && PRenderer.ArrowsRectangle.Contains(point);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (PMenuDisplayed)
			{
				return;
			}
			HiddenArrowsPaintType = OnHiddenArrows(e.Location) ? HiddenArrowsPaintTypes.Hovered : HiddenArrowsPaintTypes.Normal;
			bool MyOnArrow;
			NLBreadCrumbItem MyHit = HitTest(e.Location, out MyOnArrow);
			foreach (NLBreadCrumbItem MyItem in PVisiblePathItems)
			{
				if (MyItem != MyHit)
				{
					MyItem.PaintType = ItemPaintTypes.Normal;
				}
				else if (MyItem == PMouseDownItem)
				{
					MyItem.PaintType = ItemPaintTypes.Clicked;
				}
				else
				{
					MyItem.PaintType = MyOnArrow ? ItemPaintTypes.PartiallyHovered : ItemPaintTypes.FullHovered;
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!PMenuDisplayed)
			{
				ResetPaintTypes();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if ((e.Button != MouseButtons.Left) || PMenuDisplayed)
			{
				return;
			}
			if (OnHiddenArrows(e.Location))
			{
				HiddenArrowsPaintType = HiddenArrowsPaintTypes.Clicked;
				ShowMenu(PHiddenPathItems, PRenderer.ArrowsRectangle);
				return;
			}
			bool MyOnArrow;
			PMouseDownItem = HitTest(e.Location, out MyOnArrow);
			if (PMouseDownItem == null)
			{
				return;
			}
			PMouseDownItem.PaintType = ItemPaintTypes.Clicked;
			if (MyOnArrow)
			{
				List<NLBreadCrumbItem> MyChildren = new List<NLBreadCrumbItem>();
				foreach (NLBreadCrumbItem MyChild in PMouseDownItem.Items)
				{
					MyChildren.Add(MyChild);
				}
				ShowMenu(MyChildren, GetArrowRectangle(PMouseDownItem));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (PMenuDisplayed || (PMouseDownItem == null))
			{
				return;
			}
			NLBreadCrumbItem MyDown = PMouseDownItem;
			PMouseDownItem = null;
			bool MyOnArrow;
			NLBreadCrumbItem MyHit = HitTest(e.Location, out MyOnArrow);
			MyDown.PaintType = (MyHit == MyDown) ? ItemPaintTypes.FullHovered : ItemPaintTypes.Normal;
			if ((MyHit == MyDown) && !MyOnArrow)
			{
				SelectedItem = MyDown;
			}
		}

		private void ResetPaintTypes()
		{
			HiddenArrowsPaintType = HiddenArrowsPaintTypes.Normal;
			foreach (NLBreadCrumbItem MyItem in PVisiblePathItems)
			{
				MyItem.PaintType = ItemPaintTypes.Normal;
			}
		}

		/// <summary>
		/// Opens a menu of the items under the area (a crumb's arrow zone or the hidden items
		/// button); choosing an entry selects its item.
		/// </summary>
		private void ShowMenu(List<NLBreadCrumbItem> items, Rectangle area)
		{
			if (MyMenu != null)
			{
				MyMenu.Dispose();
			}
			MyMenu = new ContextMenuStrip();
			MyMenu.RightToLeft = RightToLeft;
			foreach (NLBreadCrumbItem MyItem in items)
			{
				ToolStripMenuItem MyEntry = MyItem.GetMenuItem();
				MyEntry.Click += new EventHandler(MyMenuEntry_Click);
				MyMenu.Items.Add(MyEntry);
			}
			MyMenu.Closed += new ToolStripDropDownClosedEventHandler(MyMenu_Closed);
			PMenuDisplayed = true;
			Invalidate();
			if (RightToLeft == RightToLeft.Yes)
			{
				MyMenu.Show(this, new Point(area.Right, ClientRectangle.Bottom), ToolStripDropDownDirection.BelowLeft);
			}
			else
			{
				MyMenu.Show(this, new Point(area.Left, ClientRectangle.Bottom), ToolStripDropDownDirection.BelowRight);
			}
		}

		private void MyMenuEntry_Click(object sender, EventArgs e)
		{
			NLBreadCrumbItem MyItem = ((ToolStripItem)sender).Tag as NLBreadCrumbItem;
			MyMenu.Close(ToolStripDropDownCloseReason.ItemClicked);
			if ((MyItem != null) && IsInTree(MyItem))
			{
				SelectedItem = MyItem;
			}
		}

		private void MyMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			PMenuDisplayed = false;
			PMouseDownItem = null;
			ResetPaintTypes();
			Invalidate();
		}

		#endregion
	}
}
