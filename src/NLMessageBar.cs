/*
 * NLMessageBar: a bar that shows a message and a row of NLMessageBarButtons (Standard, DropDown,
 * Close), like the information bar of a browser. OnPaint fills the background by VisualStyle
 * (Office2007 / Office2003 colours, or the BackgroundStyle), draws the border, lays the buttons out
 * and draws them, and paints the Text in the room the buttons leave.
 * Layout (ButtonStyle): the buttons sit inside the border, 2 px in, vertically centred; they are
 * placed from the edge ButtonAlignment names (mirrored for RightToLeft) inward, in collection order,
 * ButtonGap apart, so the first button is the outermost one. A button is ButtonSize.Height high
 * (the whole inner height when that is 0 or larger) and ButtonSize.Width wide; with a width of 0 a
 * Standard button is as wide as its text and image need plus 8 px (at least square), the others
 * are square. The text gets the rest, ButtonGap away from the buttons.
 * The mouse is hit-tested against each button by its VisualStyle, the names NLMessageBarButton
 * draws: System by its rectangle, Standard / Office2003 / Office2007 by the outline it last drew
 * (MyGraphicsPath). NLMessageBarButton draws its DropDown and Close types in those four styles only,
 * so a button of any other style is never hit.
 * As in NLAlert's title buttons, a press of the left button acts at once: Standard reports
 * ButtonClick; Close hides the bar, then reports; DropDown opens its DropDownControl or
 * DropDownContextMenuStrip (a second press closes it) and reports only when it has none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// A message bar with buttons.
	/// </summary>
	[ToolboxItem(true)]
	[Designer(typeof(Draterio.Windows.Forms.v1.NavigationLib.Design.NLMessageBarDesigner))]
	[LicenseProvider(typeof(KWF1LicenseProvider))]
	[DefaultEvent("ButtonClick")]
	public class NLMessageBar : KControlBase
	{
		#region Fields

		/// <summary>Space between the inside of the border and the buttons and text.</summary>
		private const int ContentMargin = 2;
		/// <summary>Space added around the text and image of a Standard button without a set width.</summary>
		private const int ButtonContentPadding = 8;

		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected BorderStyle PBorderStyle = new BorderStyle();
		protected TextStyle PTextStyle = new TextStyle();
		protected NLMessageBarButtonStyle PButtonStyle = new NLMessageBarButtonStyle();
		protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Office2007;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Blue;

		/// <summary>The outline of the bar as last painted.</summary>
		private GraphicsPath MyGraphicsPath = new GraphicsPath();

		/// <summary>The button under the left mouse button since it was pressed.</summary>
		private NLMessageBarButton MyPressedButton;
		/// <summary>The DropDown button whose drop-down is open; it stays Pressed meanwhile.</summary>
		private NLMessageBarButton MyDropDownButton;
		private NLAlertDropDownContainer MyDropDownContainer;
		/// <summary>
		/// The DropDown button whose drop-down has just closed, until the message that closed it is handled:
		/// under Application.Run a press on the button closes the drop-down before the bar gets that press,
		/// which then does not open the drop-down again.
		/// </summary>
		private NLMessageBarButton MyClosedDropDownButton;
		/// <summary>The bar's own cursor, kept while the cursor of a button is shown.</summary>
		private Cursor MyBarCursor;

		#endregion

		#region Events

		/// <summary>
		/// Raised when a button is pressed: a Standard button, a Close button (after the bar is
		/// hidden) or a DropDown button that has nothing to drop down.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when a button of the message bar is clicked.")]
		public event NLMessageBarButtonClickEventHandler ButtonClick;

		#endregion

		#region Constructor - Dispose

		public NLMessageBar() : base()
		{
			// The licence check is skipped when the constructor is called from this library's own assembly.
			if (Assembly.GetCallingAssembly() != typeof(NLMessageBar).Assembly)
			{
				KWF1LicenseProvider.CheckLicense(typeof(NLMessageBar), this);
			}

			this.PBackgroundStyle.Parent = this;
			this.PBorderStyle.Parent = this;
			this.PTextStyle.Parent = this;
			this.PButtonStyle.Parent = this;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.CloseDropDown();
				if (this.MyGraphicsPath != null)
				{
					this.MyGraphicsPath.Dispose();
					this.MyGraphicsPath = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		protected override Size DefaultSize
		{
			get { return new Size(300, 28); }
		}

		[Category("Appearance")]
		[Description("Indicates the BackgroundStyle of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle BackgroundStyle
		{
			get { return this.PBackgroundStyle; }
			set
			{
				this.PBackgroundStyle = value;
				this.PBackgroundStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeBackgroundStyle()
		{
			return !this.PBackgroundStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the BorderStyle of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderStyle BorderStyle
		{
			get { return this.PBorderStyle; }
			set
			{
				this.PBorderStyle = value;
				this.PBorderStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeBorderStyle()
		{
			return !this.PBorderStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the font, colours and alignment of the message text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextStyle TextStyle
		{
			get { return this.PTextStyle; }
			set
			{
				this.PTextStyle = value;
				this.PTextStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeTextStyle()
		{
			return !this.PTextStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the buttons of the message bar, their size, gap and alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLMessageBarButtonStyle ButtonStyle
		{
			get { return this.PButtonStyle; }
		}
		public bool ShouldSerializeButtonStyle()
		{
			return !this.PButtonStyle.IsDefault;
		}

		[Category("Appearance")]
		[DefaultValue(ControlVisualStyles.Office2007)]
		[Description("Indicates the VisualStyle of the Control.")]
		public ControlVisualStyles VisualStyle
		{
			get { return this.PVisualStyle; }
			set
			{
				this.PVisualStyle = value;
				this.DoRefresh();
			}
		}

		[Category("Appearance")]
		[DefaultValue(Office2007Schemes.Blue)]
		[Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
		public Office2007Schemes Office2007Scheme
		{
			get { return this.POffice2007Scheme; }
			set
			{
				this.POffice2007Scheme = value;
				this.DoRefresh();
			}
		}

		#endregion

		#region Layout

		/// <summary>Mono swaps the alignment while RightToLeft is inherited, even when it resolves to No.</summary>
		private LeftRightAlignment InternalRtlTranslateLeftRight(LeftRightAlignment align)
		{
			return (RightToLeft == RightToLeft.Yes) ? RtlTranslateLeftRight(align) : align;
		}

		/// <summary>
		/// Sets the rectangle of every button as the file header says, and returns the rectangle
		/// left for the text.
		/// </summary>
		private Rectangle LayoutButtons(Graphics MyGraphics, Rectangle MyContent)
		{
			if (this.PButtonStyle.Buttons.Count == 0)
			{
				return MyContent;
			}

			Size MyWantedSize = this.PButtonStyle.ButtonSize;
			int MyHeight = (MyWantedSize.Height > 0 && MyWantedSize.Height < MyContent.Height) ? MyWantedSize.Height : MyContent.Height;
			int MyTop = MyContent.Top + (MyContent.Height - MyHeight) / 2;
			bool MyFromRight = InternalRtlTranslateLeftRight(this.PButtonStyle.ButtonAlignment) == LeftRightAlignment.Right;
			int MyGap = this.PButtonStyle.ButtonGap;
			int MyLeft = MyContent.Left;
			int MyRight = MyContent.Right;

			foreach (NLMessageBarButton MyButton in this.PButtonStyle.Buttons)
			{
				int MyWidth = MyWantedSize.Width;
				if (MyWidth <= 0)
				{
					MyWidth = MyHeight;
					if (MyButton.ButtonType == NLMessageBarButtonTypes.Standard)
					{
						Size MyContentSize = MyButton.TextStyle.CalculateTextImageContentSize(MyGraphics, MyButton.ForegroundImageStyle.RealImageSize, RightToLeft);
						MyWidth = Math.Max(MyHeight, MyContentSize.Width + ButtonContentPadding);
					}
				}

				if (MyFromRight)
				{
					MyButton.MyButtonRectangle = new Rectangle(MyRight - MyWidth, MyTop, MyWidth, MyHeight);
					MyRight -= MyWidth + MyGap;
				}
				else
				{
					MyButton.MyButtonRectangle = new Rectangle(MyLeft, MyTop, MyWidth, MyHeight);
					MyLeft += MyWidth + MyGap;
				}
			}

			return new Rectangle(MyLeft, MyContent.Top, Math.Max(0, MyRight - MyLeft), MyContent.Height);
		}

		#endregion

		#region Painting

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The parent shows around a shaped outline; a rectangular, filled bar covers it all.
			if ((this.PBackgroundStyle.PaintType == PaintTypes.Transparent) ||
				(this.PBorderStyle.BorderShape.BottomLeft != BorderShapes.None) ||
				(this.PBorderStyle.BorderShape.BottomRight != BorderShapes.None) ||
				(this.PBorderStyle.BorderShape.TopLeft != BorderShapes.None) ||
				(this.PBorderStyle.BorderShape.TopRight != BorderShapes.None))
			{
				base.OnPaintBackground(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle MyBounds = new Rectangle(0, 0, Width, Height);
			this.MyGraphicsPath.Dispose();
			this.MyGraphicsPath = this.PBorderStyle.GetGraphicsPath(MyBounds);
			bool MyFlat = (this.PBorderStyle.BorderType == BorderTypes.Flat);

			if (this.PVisualStyle == ControlVisualStyles.Office2007)
			{
				this.PBackgroundStyle.PaintOffice2007BackgroundPath(e.Graphics, MyBounds, this.MyGraphicsPath, this.POffice2007Scheme,
					Office2007BackgroundItem.Normal, ControlStates.Normal, MyFlat);
				this.PBorderStyle.PaintOffice2007WithGraphicsPath(e.Graphics, this.MyGraphicsPath, this.POffice2007Scheme, ControlStates.Normal);
			}
			else if (this.PVisualStyle == ControlVisualStyles.Office2003)
			{
				this.PBackgroundStyle.PaintOffice2003Path(e.Graphics, MyBounds, this.MyGraphicsPath, Office2003Schemes.Office2003, ControlStates.Normal, MyFlat);
				this.PBorderStyle.Paint(e.Graphics, MyBounds, true, Office2003BorderColors.Normal);
			}
			else
			{
				this.PBackgroundStyle.PaintPath(e.Graphics, this.MyGraphicsPath, MyBounds, MyFlat);
				this.PBorderStyle.Paint(e.Graphics, MyBounds, false, Office2003BorderColors.Normal);
			}

			Rectangle MyContent = Rectangle.Inflate(this.PBorderStyle.GetInnerRectangle(MyBounds), -ContentMargin, -ContentMargin);
			Rectangle MyText = this.LayoutButtons(e.Graphics, MyContent);
			if (this.PButtonStyle.Buttons.Count > 0)
			{
				// Keep the gap between the text and the nearest button.
				if (InternalRtlTranslateLeftRight(this.PButtonStyle.ButtonAlignment) == LeftRightAlignment.Right)
					MyText.Width -= this.PButtonStyle.ButtonGap;
				else
					MyText = new Rectangle(MyText.Left + this.PButtonStyle.ButtonGap, MyText.Top, MyText.Width - this.PButtonStyle.ButtonGap, MyText.Height);
			}
			this.PTextStyle.PaintWithText(e.Graphics, MyText, RightToLeft, Text);

			foreach (NLMessageBarButton MyButton in this.PButtonStyle.Buttons)
			{
				MyButton.DrawButton(e.Graphics, RightToLeft);
			}

			base.OnPaint(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		#endregion

		#region Mouse

		/// <summary>
		/// The enabled button at the point, hit-tested by the button's VisualStyle (see the file header).
		/// </summary>
		private NLMessageBarButton GetButtonAt(Point MyPoint)
		{
			foreach (NLMessageBarButton MyButton in this.PButtonStyle.Buttons)
			{
				if (!MyButton.Enabled)
					continue;
				switch (MyButton.VisualStyle)
				{
					case EditorButtonVisualStyles.System:
						if (MyButton.MyButtonRectangle.Contains(MyPoint))
							return MyButton;
						break;
					case EditorButtonVisualStyles.Standard:
					case EditorButtonVisualStyles.Office2003:
					case EditorButtonVisualStyles.Office2007:
						if (MyButton.MyGraphicsPath.IsVisible(MyPoint))
							return MyButton;
						break;
				}
			}
			return null;
		}

		private void SetButtonState(NLMessageBarButton MyButton, ControlStates MyState)
		{
			if (MyButton.MyControlState != MyState)
			{
				MyButton.MyControlState = MyState;
				Invalidate(MyButton.MyButtonRectangle);
			}
		}

		/// <summary>
		/// Gives each enabled button the state the mouse at the point makes (the button under a
		/// press stays Pressed while the mouse is on it) and shows the cursor of the hovered button.
		/// </summary>
		private void UpdateButtonStates(Point MyPoint)
		{
			NLMessageBarButton MyHit = GetButtonAt(MyPoint);
			foreach (NLMessageBarButton MyButton in this.PButtonStyle.Buttons)
			{
				if (!MyButton.Enabled || MyButton == MyDropDownButton)
					continue;
				if (MyButton != MyHit)
					SetButtonState(MyButton, ControlStates.Normal);
				else
					SetButtonState(MyButton, (MyButton == MyPressedButton) ? ControlStates.Pressed : ControlStates.Hover);
			}
			ShowButtonCursor(MyHit);
		}

		private void ShowButtonCursor(NLMessageBarButton MyButton)
		{
			if (MyButton != null && MyButton != MyDropDownButton)
			{
				if (MyBarCursor == null)
					MyBarCursor = base.Cursor;
				base.Cursor = MyButton.Cursor;
			}
			else if (MyBarCursor != null)
			{
				base.Cursor = MyBarCursor;
				MyBarCursor = null;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			UpdateButtonStates(e.Location);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			NLMessageBarButton MyButton = GetButtonAt(e.Location);
			if (MyButton != null)
			{
				MyPressedButton = MyButton;
				SetButtonState(MyButton, ControlStates.Pressed);
				PerformButtonAction(MyButton);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			MyPressedButton = null;
			UpdateButtonStates(e.Location);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			MyPressedButton = null;
			UpdateButtonStates(new Point(-1, -1));
		}

		#endregion

		#region Button actions

		/// <summary>Raises ButtonClick.</summary>
		protected virtual void OnButtonClick(NLMessageBarButtonClickEventArgs e)
		{
			if (ButtonClick != null)
				ButtonClick(this, e);
		}

		private void PerformButtonAction(NLMessageBarButton MyButton)
		{
			switch (MyButton.ButtonType)
			{
				case NLMessageBarButtonTypes.DropDown:
					if (MyDropDownButton == MyButton || MyClosedDropDownButton == MyButton)
					{
						CloseDropDown();
						return;
					}
					CloseDropDown();
					if (ShowDropDown(MyButton))
						return;
					break;
				case NLMessageBarButtonTypes.Close:
					CloseDropDown();
					MyPressedButton = null;
					SetButtonState(MyButton, ControlStates.Normal);
					ShowButtonCursor(null);
					Visible = false;
					break;
			}
			OnButtonClick(new NLMessageBarButtonClickEventArgs(MyButton));
		}

		/// <summary>
		/// Opens the DropDownControl (in a drop-down with the button's shadow) or else the
		/// DropDownContextMenuStrip under the button: its left edge at the button's left for
		/// DropDownAlignment Left, its right edge at the button's right for Right. False when the
		/// button has nothing to drop down.
		/// </summary>
		private bool ShowDropDown(NLMessageBarButton MyButton)
		{
			Rectangle MyRectangle = MyButton.MyButtonRectangle;
			bool MyAlignRight = InternalRtlTranslateLeftRight(MyButton.DropDownAlignment) == LeftRightAlignment.Right;
			if (MyButton.DropDownControl != null)
			{
				Control MyControl = MyButton.DropDownControl;
				MyDropDownButton = MyButton;
				MyDropDownContainer = new NLAlertDropDownContainer();
				switch (MyButton.DropDownShadowType)
				{
					case DropDownShadowTypes.Normal:
						MyDropDownContainer.ShadowType = DropDownShadowType.Rectangle;
						break;
					case DropDownShadowTypes.Rounded:
						MyDropDownContainer.ShadowType = DropDownShadowType.Path;
						break;
					case DropDownShadowTypes.System:
						MyDropDownContainer.ShadowType = DropDownShadowType.System;
						break;
				}
				if (MyControl is IRegionPath)
					MyDropDownContainer.RegionPath = ((IRegionPath)MyControl).RegionPath;
				MyDropDownContainer.DropDownClosed += new EventHandler(MyDropDownContainer_DropDownClosed);
				Point MyLocation = PointToScreen(new Point(MyAlignRight ? MyRectangle.Right - MyControl.Width : MyRectangle.Left, MyRectangle.Bottom));
				MyDropDownContainer.ShowDropDown(MyControl, MyLocation, 255);
				MyControl.Focus();
				return true;
			}
			if (MyButton.DropDownContextMenuStrip != null)
			{
				MyDropDownButton = MyButton;
				MyButton.DropDownContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(MyDropDownContextMenuStrip_Closed);
				if (MyAlignRight)
					MyButton.DropDownContextMenuStrip.Show(this, new Point(MyRectangle.Right, MyRectangle.Bottom), ToolStripDropDownDirection.BelowLeft);
				else
					MyButton.DropDownContextMenuStrip.Show(this, new Point(MyRectangle.Left, MyRectangle.Bottom), ToolStripDropDownDirection.BelowRight);
				return true;
			}
			return false;
		}

		/// <summary>Closes the open drop-down, if any.</summary>
		private void CloseDropDown()
		{
			if (MyDropDownContainer != null)
				MyDropDownContainer.CloseDropDown();
			else if (MyDropDownButton != null && MyDropDownButton.DropDownContextMenuStrip != null)
				MyDropDownButton.DropDownContextMenuStrip.Close();
		}

		/// <summary>The drop-down is closed: its button takes the state the mouse gives it.</summary>
		private void DropDownClosed()
		{
			NLMessageBarButton MyButton = MyDropDownButton;
			MyDropDownButton = null;
			if (MyButton != null && !IsDisposed)
			{
				SetButtonState(MyButton, MyButton.Enabled ? ControlStates.Normal : ControlStates.Disabled);
				UpdateButtonStates(PointToClient(Control.MousePosition));
				if (IsHandleCreated)
				{
					MyClosedDropDownButton = MyButton;
					BeginInvoke((MethodInvoker)delegate { MyClosedDropDownButton = null; });
				}
			}
		}

		private void MyDropDownContainer_DropDownClosed(object sender, EventArgs e)
		{
			NLAlertDropDownContainer MyContainer = (NLAlertDropDownContainer)sender;
			MyContainer.DropDownClosed -= new EventHandler(MyDropDownContainer_DropDownClosed);
			if (MyDropDownContainer == MyContainer)
			{
				MyDropDownContainer = null;
				DropDownClosed();
			}
			MyContainer.Dispose();
		}

		private void MyDropDownContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			((ContextMenuStrip)sender).Closed -= new ToolStripDropDownClosedEventHandler(MyDropDownContextMenuStrip_Closed);
			if (MyDropDownButton != null && MyDropDownButton.DropDownContextMenuStrip == sender)
				DropDownClosed();
		}

		#endregion
	}
}
