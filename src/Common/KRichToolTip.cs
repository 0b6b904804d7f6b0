/*
 * KRichToolTip: an extender component that gives controls and editor buttons a "rich" tool tip,
 * a small top-level window with up to three parts (header, middle, footer), each an optional image
 * and text, drawn with the component's ToolTipStyle (background, rounded border, text and image
 * styles). SetRichToolTip links a KRichToolTipItem to a target: for a Control the component shows
 * the item when the mouse enters it and hides it when the mouse leaves or presses; an
 * EditorButtonBase, which has no mouse events of its own, lists the component in its
 * MyRichToolTipExtenders so that its owner control can show and hide the item itself.
 * KRichToolTipItem.ShowWithDelay waits half a second, then shows the window below the given
 * screen point without taking the focus; it hides again after five seconds or on Hide.
 * The file also holds KRichToolTipItem, KRichToolTipStyle and the tool tip window.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	#region KRichToolTip

	/// <summary>
	/// Provides a rich tool tip for controls and editor buttons.
	/// </summary>
	[ProvideProperty("RichToolTip", typeof(object))]
	[ToolboxItemFilter("System.Windows.Forms")]
	public class KRichToolTip : Component, IExtenderProvider, ISupportInitialize, IRefreshable
	{
		#region Fields

		/// <summary>The item of each target (Control or EditorButtonBase).</summary>
		private Hashtable PItems = new Hashtable();
		protected KRichToolTipStyle PToolTipStyle = new KRichToolTipStyle();
		private int PInitCount;

		#endregion

		#region Constructor - Dispose

		public KRichToolTip()
		{
			this.PToolTipStyle.Parent = this;
		}

		public KRichToolTip(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (object MyTarget in new ArrayList(this.PItems.Keys))
				{
					this.SetRichToolTip(MyTarget, null);
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>The look of the tool tips of this component.</summary>
		[Category("Appearance")]
		[Description("Indicates the look of the tool tips: border, background, and the text and image styles of the header, middle and footer parts.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KRichToolTipStyle ToolTipStyle
		{
			get { return this.PToolTipStyle; }
		}
		public bool ShouldSerializeToolTipStyle()
		{
			return !this.PToolTipStyle.IsDefault;
		}

		#endregion

		#region IExtenderProvider

		/// <summary>Controls and editor buttons can have a rich tool tip.</summary>
		public bool CanExtend(object target)
		{
			return (target is Control) || (target is EditorButtonBase);
		}

		/// <summary>
		/// The tool tip of the target. A target without one gets an empty (default) item, which
		/// shows nothing until it is given a text.
		/// </summary>
		[Category("Misc")]
		[Description("Indicates the rich tool tip shown for this element.")]
		public KRichToolTipItem GetRichToolTip(object target)
		{
			if (target == null)
				return null;
			KRichToolTipItem MyItem = (KRichToolTipItem)this.PItems[target];
			if (MyItem == null)
			{
				MyItem = new KRichToolTipItem();
				this.SetRichToolTip(target, MyItem);
			}
			return MyItem;
		}

		/// <summary>
		/// Gives the target a tool tip; null removes it.
		/// </summary>
		public void SetRichToolTip(object target, KRichToolTipItem item)
		{
			if (target == null)
				return;

			KRichToolTipItem MyOldItem = (KRichToolTipItem)this.PItems[target];
			if (MyOldItem != null && MyOldItem != item)
			{
				MyOldItem.Hide();
				MyOldItem.Owner = null;
			}

			if (item == null)
			{
				this.PItems.Remove(target);
				this.Detach(target);
				return;
			}

			item.Owner = this;
			this.PItems[target] = item;
			if (this.PInitCount == 0)
				this.Attach(target);
		}

		public bool ShouldSerializeRichToolTip(object target)
		{
			KRichToolTipItem MyItem = (KRichToolTipItem)this.PItems[target];
			return MyItem != null && !MyItem.IsDefault;
		}

		public void ResetRichToolTip(object target)
		{
			this.SetRichToolTip(target, null);
		}

		#endregion

		#region ISupportInitialize, IRefreshable

		/// <summary>Holds back the hooking of the targets until EndInit.</summary>
		public void BeginInit()
		{
			this.PInitCount++;
		}

		/// <summary>The outermost EndInit hooks every target given a tool tip meanwhile.</summary>
		public void EndInit()
		{
			if (this.PInitCount == 0)
				return;
			this.PInitCount--;
			if (this.PInitCount == 0)
			{
				foreach (object MyTarget in new ArrayList(this.PItems.Keys))
				{
					this.Attach(MyTarget);
				}
			}
		}

		/// <summary>Repaints the tool tips that are shown (the style changed).</summary>
		public void DoRefresh()
		{
			foreach (KRichToolTipItem MyItem in this.PItems.Values)
			{
				MyItem.RefreshWindow();
			}
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			this.DoRefresh();
		}

		#endregion

		#region Targets

		private void Attach(object target)
		{
			Control MyControl = target as Control;
			if (MyControl != null)
			{
				// Removing first keeps the hooking single when Attach runs twice.
				this.Detach(target);
				MyControl.MouseEnter += new EventHandler(this.Target_MouseEnter);
				MyControl.MouseLeave += new EventHandler(this.Target_Hide);
				MyControl.MouseDown += new MouseEventHandler(this.Target_MouseDown);
				MyControl.Disposed += new EventHandler(this.Target_Disposed);
				return;
			}

			EditorButtonBase MyButton = target as EditorButtonBase;
			if (MyButton != null && !MyButton.MyToolTipList.Contains(this))
				MyButton.MyToolTipList.Add(this);
		}

		private void Detach(object target)
		{
			Control MyControl = target as Control;
			if (MyControl != null)
			{
				MyControl.MouseEnter -= new EventHandler(this.Target_MouseEnter);
				MyControl.MouseLeave -= new EventHandler(this.Target_Hide);
				MyControl.MouseDown -= new MouseEventHandler(this.Target_MouseDown);
				MyControl.Disposed -= new EventHandler(this.Target_Disposed);
				return;
			}

			EditorButtonBase MyButton = target as EditorButtonBase;
			if (MyButton != null)
				MyButton.MyToolTipList.Remove(this);
		}

		private void Target_MouseEnter(object sender, EventArgs e)
		{
			KRichToolTipItem MyItem = (KRichToolTipItem)this.PItems[sender];
			if (MyItem != null && !this.DesignMode)
				MyItem.ShowWithDelay(Cursor.Position);
		}

		private void Target_Hide(object sender, EventArgs e)
		{
			KRichToolTipItem MyItem = (KRichToolTipItem)this.PItems[sender];
			if (MyItem != null)
				MyItem.Hide();
		}

		private void Target_MouseDown(object sender, MouseEventArgs e)
		{
			this.Target_Hide(sender, e);
		}

		private void Target_Disposed(object sender, EventArgs e)
		{
			this.SetRichToolTip(sender, null);
		}

		#endregion
	}

	#endregion

	#region KRichToolTipItem

	/// <summary>
	/// The content of one rich tool tip: a header, a middle and a footer text. It shows itself in
	/// a small window styled by the ToolTipStyle of the KRichToolTip it belongs to.
	/// </summary>
	[TypeConverter(typeof(KRichToolTipItemConverter))]
	public class KRichToolTipItem : IDefault, IDisposable
	{
		#region Fields

		/// <summary>Milliseconds between ShowWithDelay and the window showing.</summary>
		private const int ShowDelay = 500;
		/// <summary>Milliseconds the window stays before it hides by itself.</summary>
		private const int AutoHideDelay = 5000;

		protected string PHeaderText = string.Empty;
		protected string PMiddleText = string.Empty;
		protected string PFooterText = string.Empty;

		/// <summary>The component whose ToolTipStyle draws this item; null for a lone item.</summary>
		internal KRichToolTip Owner;
		private KRichToolTipStyle POwnStyle;

		private Timer PTimer;
		private bool PWaitingToShow;
		private Point PShowPoint;
		private KRichToolTipWindow PWindow;

		#endregion

		#region Constructor - Dispose

		public KRichToolTipItem()
		{
		}

		public void Dispose()
		{
			this.Hide();
			if (this.PTimer != null)
			{
				this.PTimer.Dispose();
				this.PTimer = null;
			}
			if (this.PWindow != null)
			{
				this.PWindow.Dispose();
				this.PWindow = null;
			}
		}

		#endregion

		#region Properties

		/// <summary>True when the item has no text, and so shows nothing.</summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get { return this.PHeaderText.Length == 0 && this.PMiddleText.Length == 0 && this.PFooterText.Length == 0; }
		}

		[Category("Appearance")]
		[Description("Indicates the text of the header part, drawn with ToolTipStyle.HeaderTextStyle.")]
		[DefaultValue("")]
		public string HeaderText
		{
			get { return this.PHeaderText; }
			set { this.PHeaderText = (value != null) ? value : string.Empty; this.RefreshWindow(); }
		}

		[Category("Appearance")]
		[Description("Indicates the main text of the tool tip, drawn with ToolTipStyle.MiddleTextStyle.")]
		[DefaultValue("")]
		public string MiddleText
		{
			get { return this.PMiddleText; }
			set { this.PMiddleText = (value != null) ? value : string.Empty; this.RefreshWindow(); }
		}

		[Category("Appearance")]
		[Description("Indicates the text of the footer part, drawn with ToolTipStyle.FooterTextStyle.")]
		[DefaultValue("")]
		public string FooterText
		{
			get { return this.PFooterText; }
			set { this.PFooterText = (value != null) ? value : string.Empty; this.RefreshWindow(); }
		}

		/// <summary>The style the item is drawn with.</summary>
		internal KRichToolTipStyle Style
		{
			get
			{
				if (this.Owner != null)
					return this.Owner.ToolTipStyle;
				if (this.POwnStyle == null)
					this.POwnStyle = new KRichToolTipStyle();
				return this.POwnStyle;
			}
		}

		/// <summary>True while the tool tip window is on screen.</summary>
		internal bool IsShown
		{
			get { return this.PWindow != null && !this.PWindow.IsDisposed && this.PWindow.Visible; }
		}

		#endregion

		#region Show - Hide

		/// <summary>
		/// Shows the tool tip after a short delay, below the screen point (where the mouse pointer
		/// is), without taking the focus. An item without text shows nothing.
		/// </summary>
		public void ShowWithDelay(Point screenPoint)
		{
			if (this.IsDefault)
				return;

			this.PShowPoint = screenPoint;
			if (this.IsShown)
			{
				this.PWindow.ShowAt(screenPoint);
				this.StartTimer(AutoHideDelay, false);
				return;
			}
			this.StartTimer(ShowDelay, true);
		}

		/// <summary>Hides the tool tip, or cancels one that is about to show.</summary>
		public void Hide()
		{
			if (this.PTimer != null)
				this.PTimer.Stop();
			this.PWaitingToShow = false;
			if (this.IsShown)
				this.PWindow.Hide();
		}

		private void StartTimer(int interval, bool waitingToShow)
		{
			if (this.PTimer == null)
			{
				this.PTimer = new Timer();
				this.PTimer.Tick += new EventHandler(this.Timer_Tick);
			}
			this.PTimer.Stop();
			this.PTimer.Interval = interval;
			this.PWaitingToShow = waitingToShow;
			this.PTimer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			this.PTimer.Stop();
			if (!this.PWaitingToShow)
			{
				this.Hide();
				return;
			}

			this.PWaitingToShow = false;
			if (this.IsDefault)
				return;
			if (this.PWindow == null || this.PWindow.IsDisposed)
				this.PWindow = new KRichToolTipWindow(this);
			this.PWindow.ShowAt(this.PShowPoint);
			this.StartTimer(AutoHideDelay, false);
		}

		/// <summary>Lays out and repaints the window when it is shown.</summary>
		internal void RefreshWindow()
		{
			if (this.IsShown)
			{
				if (this.IsDefault)
					this.Hide();
				else
					this.PWindow.ShowAt(this.PShowPoint);
			}
		}

		#endregion

		#region Layout and painting

		/// <summary>Pixels between the border and the parts, and between two parts.</summary>
		private const int Padding = 5;
		/// <summary>Widest a part may be; longer texts wrap.</summary>
		private const int MaxPartWidth = 300;

		/// <summary>The size of a part (image and text as laid out by the text style), or empty when it has neither.</summary>
		private Size MeasurePart(Graphics MyGraphics, TextStyle MyTextStyle, ForegroundImageStyle MyImageStyle, string MyText)
		{
			Size MyImageSize = MyImageStyle.RealImageSize;
			if (MyText.Length == 0 && MyImageSize.IsEmpty)
				return Size.Empty;

			TextStyle MyStyle = (TextStyle)MyTextStyle.Clone();
			MyStyle.Text = MyText;
			Size MySize = MyStyle.CalculateTextImageContentSize(MyGraphics, MyImageSize, RightToLeft.No);
			MyStyle.Dispose();
			if (MySize.Width > MaxPartWidth && MyText.Length > 0)
			{
				// Too long for one line: wrap the text in what the image leaves of the width.
				int MyTextWidth = Math.Max(20, MaxPartWidth - (MyImageSize.Width > 0 ? MyImageSize.Width + TextStyle.ImageTextGap : 0)
					- MyTextStyle.TextIndent.Left - MyTextStyle.TextIndent.Right);
				SizeF MyWrapped = MyGraphics.MeasureString(MyText, MyTextStyle.Font, MyTextWidth);
				int MyTextHeight = (int)Math.Ceiling(MyWrapped.Height) + MyTextStyle.TextIndent.Top + MyTextStyle.TextIndent.Bottom;
				MySize = new Size(MaxPartWidth, Math.Max(MyImageSize.Height, MyTextHeight));
			}
			return MySize;
		}

		/// <summary>The three parts in order: text style, image style, text.</summary>
		private object[][] GetParts()
		{
			KRichToolTipStyle MyStyle = this.Style;
			return new object[][]
			{
				new object[] { MyStyle.HeaderTextStyle, MyStyle.HeaderImageStyle, this.PHeaderText },
				new object[] { MyStyle.MiddleTextStyle, MyStyle.MiddleImageStyle, this.PMiddleText },
				new object[] { MyStyle.FooterTextStyle, MyStyle.FooterImageStyle, this.PFooterText }
			};
		}

		/// <summary>The size of the whole tool tip: the parts stacked, plus padding and border.</summary>
		internal Size GetPreferredSize(Graphics MyGraphics)
		{
			int MyWidth = 0;
			int MyHeight = 0;
			int MyCount = 0;
			foreach (object[] MyPart in this.GetParts())
			{
				Size MySize = this.MeasurePart(MyGraphics, (TextStyle)MyPart[0], (ForegroundImageStyle)MyPart[1], (string)MyPart[2]);
				if (MySize.IsEmpty)
					continue;
				MyWidth = Math.Max(MyWidth, MySize.Width);
				MyHeight += MySize.Height;
				MyCount++;
			}
			Rectangle MyOuter = new Rectangle(0, 0, 100, 100);
			Rectangle MyInner = this.Style.BorderStyle.GetInnerRectangle(MyOuter);
			int MyFrameWidth = MyOuter.Width - MyInner.Width;
			int MyFrameHeight = MyOuter.Height - MyInner.Height;
			return new Size(MyWidth + 2 * Padding + MyFrameWidth,
				MyHeight + Math.Max(0, MyCount - 1) * Padding + 2 * Padding + MyFrameHeight);
		}

		/// <summary>
		/// Paints the tool tip in the bounds: the background inside the border's outline, the
		/// border, then each part (image and text) with a line above the footer.
		/// </summary>
		internal void Paint(Graphics MyGraphics, Rectangle MyBounds)
		{
			KRichToolTipStyle MyStyle = this.Style;
			using (GraphicsPath MyPath = MyStyle.BorderStyle.GetGraphicsPath(MyBounds))
			{
				MyStyle.BackgroundStyle.PaintPath(MyGraphics, MyPath, MyBounds, false);
				MyStyle.BorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null, false, Office2003BorderColors.Default);
			}

			Rectangle MyInner = MyStyle.BorderStyle.GetInnerRectangle(MyBounds);
			MyInner.Inflate(-Padding, -Padding);
			int MyTop = MyInner.Top;
			bool MyFirst = true;
			object[][] MyParts = this.GetParts();
			for (int i = 0; i < MyParts.Length; i++)
			{
				TextStyle MyTextStyle = (TextStyle)MyParts[i][0];
				ForegroundImageStyle MyImageStyle = (ForegroundImageStyle)MyParts[i][1];
				string MyText = (string)MyParts[i][2];
				Size MySize = this.MeasurePart(MyGraphics, MyTextStyle, MyImageStyle, MyText);
				if (MySize.IsEmpty)
					continue;

				if (!MyFirst)
				{
					if (i == MyParts.Length - 1)
					{
						// The footer is set apart by a line in the border's colour.
						int MyLineY = MyTop + Padding / 2 - 1;
						using (Pen MyPen = new Pen(MyStyle.BorderStyle.SolidColor))
						{
							MyGraphics.DrawLine(MyPen, MyInner.Left, MyLineY, MyInner.Right - 1, MyLineY);
						}
					}
					MyTop += Padding;
				}
				MyFirst = false;

				Rectangle MyArea = new Rectangle(MyInner.Left, MyTop, MyInner.Width, MySize.Height);
				TextStyle MyPartStyle = (TextStyle)MyTextStyle.Clone();
				MyPartStyle.Text = MyText;
				RelationItemsRectangles MyRects = MyPartStyle.CalculateTextImageItemRectangle(MyGraphics, MyText,
					MyImageStyle.RealImageSize, MyArea, RightToLeft.No, MyImageStyle.ImageAlign);
				MyImageStyle.Paint(MyGraphics, MyRects.ImageRectangle, RightToLeft.No);
				MyPartStyle.PaintWithText(MyGraphics, MyRects.TextRectangle, RightToLeft.No, MyText);
				MyPartStyle.Dispose();

				MyTop += MySize.Height;
			}
		}

		#endregion
	}

	/// <summary>
	/// Lets the designer write an item as "new KRichToolTipItem()" followed by its properties.
	/// </summary>
	internal class KRichToolTipItemConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				System.Reflection.ConstructorInfo MyConstructor = typeof(KRichToolTipItem).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(MyConstructor, null, false);
			}
			if (destType == typeof(string))
			{
				KRichToolTipItem MyItem = value as KRichToolTipItem;
				return (MyItem != null) ? MyItem.MiddleText : string.Empty;
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}

	#endregion

	#region KRichToolTipStyle

	/// <summary>
	/// The look of the rich tool tips of a KRichToolTip.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class KRichToolTipStyle : IRefreshable, IDefault
	{
		#region Fields and Constructor

		internal IRefreshable Parent;

		protected BorderStyle PBorderStyle = new BorderStyle();
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected TextStyle PHeaderTextStyle = new TextStyle();
		protected TextStyle PMiddleTextStyle = new TextStyle();
		protected TextStyle PFooterTextStyle = new TextStyle();
		protected ForegroundImageStyle PHeaderImageStyle = new ForegroundImageStyle();
		protected ForegroundImageStyle PMiddleImageStyle = new ForegroundImageStyle();
		protected ForegroundImageStyle PFooterImageStyle = new ForegroundImageStyle();

		public KRichToolTipStyle()
		{
			this.PBorderStyle.Parent = this;
			this.PBackgroundStyle.Parent = this;
			this.PHeaderTextStyle.Parent = this;
			this.PMiddleTextStyle.Parent = this;
			this.PFooterTextStyle.Parent = this;
			this.PHeaderImageStyle.Parent = this;
			this.PMiddleImageStyle.Parent = this;
			this.PFooterImageStyle.Parent = this;
		}

		#endregion

		#region Refresh

		public void DoRefresh()
		{
			if (this.Parent != null)
				this.Parent.DoRefresh();
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (this.Parent != null)
				this.Parent.DoRefresh(RefreshRectangle);
		}

		#endregion

		#region Public Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return this.PBorderStyle.IsDefault && this.PBackgroundStyle.IsDefault &&
					this.PHeaderTextStyle.IsDefault && this.PMiddleTextStyle.IsDefault && this.PFooterTextStyle.IsDefault &&
					this.PHeaderImageStyle.IsDefault && this.PMiddleImageStyle.IsDefault && this.PFooterImageStyle.IsDefault;
			}
		}

		[Category("Appearance")]
		[Description("Indicates the border of the tool tip; EdgeRadius rounds its corners.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderStyle BorderStyle
		{
			get { return this.PBorderStyle; }
			set
			{
				this.PBorderStyle = (value != null) ? value : new BorderStyle();
				this.PBorderStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeBorderStyle()
		{
			return !this.PBorderStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the background of the tool tip.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle BackgroundStyle
		{
			get { return this.PBackgroundStyle; }
			set
			{
				this.PBackgroundStyle = (value != null) ? value : new PaintStyle();
				this.PBackgroundStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeBackgroundStyle()
		{
			return !this.PBackgroundStyle.IsDefault;
		}

		[Category("Header")]
		[Description("Indicates the style of the header text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextStyle HeaderTextStyle
		{
			get { return this.PHeaderTextStyle; }
			set
			{
				this.PHeaderTextStyle = (value != null) ? value : new TextStyle();
				this.PHeaderTextStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeHeaderTextStyle()
		{
			return !this.PHeaderTextStyle.IsDefault;
		}

		[Category("Header")]
		[Description("Indicates the image of the header and its alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ForegroundImageStyle HeaderImageStyle
		{
			get { return this.PHeaderImageStyle; }
			set
			{
				this.PHeaderImageStyle = (value != null) ? value : new ForegroundImageStyle();
				this.PHeaderImageStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeHeaderImageStyle()
		{
			return !this.PHeaderImageStyle.IsDefault;
		}

		[Category("Middle")]
		[Description("Indicates the style of the main text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextStyle MiddleTextStyle
		{
			get { return this.PMiddleTextStyle; }
			set
			{
				this.PMiddleTextStyle = (value != null) ? value : new TextStyle();
				this.PMiddleTextStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeMiddleTextStyle()
		{
			return !this.PMiddleTextStyle.IsDefault;
		}

		[Category("Middle")]
		[Description("Indicates the image beside the main text and its alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ForegroundImageStyle MiddleImageStyle
		{
			get { return this.PMiddleImageStyle; }
			set
			{
				this.PMiddleImageStyle = (value != null) ? value : new ForegroundImageStyle();
				this.PMiddleImageStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeMiddleImageStyle()
		{
			return !this.PMiddleImageStyle.IsDefault;
		}

		[Category("Footer")]
		[Description("Indicates the style of the footer text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextStyle FooterTextStyle
		{
			get { return this.PFooterTextStyle; }
			set
			{
				this.PFooterTextStyle = (value != null) ? value : new TextStyle();
				this.PFooterTextStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeFooterTextStyle()
		{
			return !this.PFooterTextStyle.IsDefault;
		}

		[Category("Footer")]
		[Description("Indicates the image of the footer and its alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ForegroundImageStyle FooterImageStyle
		{
			get { return this.PFooterImageStyle; }
			set
			{
				this.PFooterImageStyle = (value != null) ? value : new ForegroundImageStyle();
				this.PFooterImageStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeFooterImageStyle()
		{
			return !this.PFooterImageStyle.IsDefault;
		}

		#endregion
	}

	#endregion

	#region Tool tip window

	/// <summary>
	/// The borderless top-level window a KRichToolTipItem is shown in. It never takes the focus.
	/// </summary>
	internal class KRichToolTipWindow : Form
	{
		private const int WS_EX_TOOLWINDOW = 0x00000080;
		private const int WS_EX_TOPMOST = 0x00000008;
		private const int WS_EX_NOACTIVATE = 0x08000000;
		private const int CS_DROPSHADOW = 0x00020000;

		private KRichToolTipItem PItem;

		public KRichToolTipWindow(KRichToolTipItem item)
		{
			this.PItem = item;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.ControlBox = false;
			this.TopMost = true;
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams MyParams = base.CreateParams;
				MyParams.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_TOPMOST | WS_EX_NOACTIVATE;
				MyParams.ClassStyle |= CS_DROPSHADOW;
				return MyParams;
			}
		}

		/// <summary>
		/// Sizes the window to the item and shows it below the screen point (under the mouse
		/// pointer), kept inside the working area of that screen.
		/// </summary>
		internal void ShowAt(Point screenPoint)
		{
			Size MySize;
			using (Graphics MyGraphics = this.CreateGraphics())
			{
				MySize = this.PItem.GetPreferredSize(MyGraphics);
			}

			Rectangle MyArea = Screen.FromPoint(screenPoint).WorkingArea;
			int MyCursorHeight = SystemInformation.CursorSize.Height * 2 / 3;
			int MyX = screenPoint.X;
			int MyY = screenPoint.Y + MyCursorHeight;
			if (MyX + MySize.Width > MyArea.Right)
				MyX = MyArea.Right - MySize.Width;
			if (MyY + MySize.Height > MyArea.Bottom)
				MyY = screenPoint.Y - MySize.Height - 2;
			MyX = Math.Max(MyArea.Left, MyX);
			MyY = Math.Max(MyArea.Top, MyY);

			this.Bounds = new Rectangle(MyX, MyY, MySize.Width, MySize.Height);

			// The window takes the border's outline, so rounded corners are see-through.
			using (GraphicsPath MyPath = this.PItem.Style.BorderStyle.GetGraphicsPath(new Rectangle(0, 0, MySize.Width + 1, MySize.Height + 1)))
			{
				Region MyOldRegion = this.Region;
				this.Region = new Region(MyPath);
				if (MyOldRegion != null)
					MyOldRegion.Dispose();
			}

			if (!this.Visible)
				this.Show();
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.PItem.Paint(e.Graphics, this.ClientRectangle);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// OnPaint covers the whole window.
		}
	}

	#endregion
}
