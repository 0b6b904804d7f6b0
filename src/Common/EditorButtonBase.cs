/*
 * The base of the small buttons that a control draws inside itself (alert title buttons, message
 * bar buttons). Such a button is a Component, not a Control: its owner lays it out by setting
 * MyButtonRectangle, keeps its MyControlState up to date from the mouse, hit-tests it with
 * MyGraphicsPath and asks it to draw itself. The base holds the button's look (background, border
 * colour and type, text, image, visual style and the Disabled/Hover/Pressed state styles) and
 * draws the standard button: the background by state, the border, then the image and the text
 * laid out by the TextStyle. Changes are forwarded to the IRefreshable Parent (the owner's button
 * collection), unless inside a BeginInit/EndInit batch.
 * EditorButtonStateStyles / EditorButtonStateStyle (end of the file) hold the overrides of one
 * state; their Update* methods apply them onto a clone of the normal style before drawing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// A button drawn by its owner control, with its own styles and state.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class EditorButtonBase : Component, ISupportInitialize, IRefreshable, IDefault
	{
		#region Fields

		private const EditorButtonVisualStyles DefaultVisualStyle = EditorButtonVisualStyles.Standard;
		private const BorderTypes DefaultBorderType = BorderTypes.Solid;
		private static readonly Color DefaultBorderColor = Color.Gray;

		/// <summary>The owner told when the button must be repainted.</summary>
		private IRefreshable PParent;
		private string PName;
		private int PInitCount;

		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected Color PBorderColor = DefaultBorderColor;
		protected BorderTypes PBorderType = DefaultBorderType;
		protected TextStyle PTextStyle = new TextStyle();
		protected ForegroundImageStyle PForegroundImageStyle = new ForegroundImageStyle();
		protected EditorButtonVisualStyles PVisualStyle = DefaultVisualStyle;
		protected bool PEnableThemes = true;
		protected Cursor PCursor = Cursors.Default;
		protected EditorButtonStateStyles PStateStyles = new EditorButtonStateStyles();

		/// <summary>
		/// The shape of the button (corners, edge radius, smoothing). Its colour, paint type and
		/// border type are replaced by PBorderColor and PBorderType when the button is drawn.
		/// </summary>
		protected BorderStyle MyBorderStyle = new BorderStyle();

		/// <summary>
		/// The area the button may draw in and its content is limited to (owner client
		/// coordinates); empty means no limit besides the button rectangle.
		/// </summary>
		protected Rectangle MyInnerRectangle = Rectangle.Empty;

		private Rectangle PButtonRectangle = Rectangle.Empty;
		private ControlStates PControlState = ControlStates.Normal;
		private GraphicsPath PGraphicsPath = new GraphicsPath();

		/// <summary>The KRichToolTip components that hold a tool tip for this button.</summary>
		internal List<KRichToolTip> MyToolTipList = new List<KRichToolTip>();

		#endregion

		#region Constructor - Dispose

		public EditorButtonBase()
		{
			this.PBackgroundStyle.Parent = this;
			this.PTextStyle.Parent = this;
			this.PForegroundImageStyle.Parent = this;
			this.PStateStyles.Parent = this;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (KRichToolTip MyToolTip in this.MyToolTipList.ToArray())
				{
					MyToolTip.SetRichToolTip(this, null);
				}
				this.PParent = null;
				this.PBackgroundStyle.Dispose();
				this.PTextStyle.Dispose();
				this.PForegroundImageStyle.Dispose();
				this.MyBorderStyle.Dispose();
				if (this.PGraphicsPath != null)
				{
					this.PGraphicsPath.Dispose();
					this.PGraphicsPath = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region ISupportInitialize, IRefreshable

		/// <summary>Starts a batch of changes; repaints are held back until EndInit.</summary>
		public virtual void BeginInit()
		{
			this.PInitCount++;
		}

		/// <summary>Ends a batch of changes; the outermost EndInit repaints the button.</summary>
		public virtual void EndInit()
		{
			if (this.PInitCount == 0)
				return;
			this.PInitCount--;
			if (this.PInitCount == 0)
				this.DoRefresh();
		}

		/// <summary>Asks the owner to repaint.</summary>
		public void DoRefresh()
		{
			if (this.PInitCount == 0 && this.PParent != null)
				this.PParent.DoRefresh();
		}

		/// <summary>Asks the owner to repaint the given area.</summary>
		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (this.PInitCount == 0 && this.PParent != null)
				this.PParent.DoRefresh(RefreshRectangle);
		}

		#endregion

		#region Owner state (set by the owner control)

		/// <summary>The owner that repaints the button: the button collection it was added to.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IRefreshable Parent
		{
			get { return this.PParent; }
			set { this.PParent = value; }
		}

		/// <summary>Where the owner placed the button, in the owner's client coordinates.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle MyButtonRectangle
		{
			get { return this.PButtonRectangle; }
			set { this.PButtonRectangle = value; }
		}

		/// <summary>The state the button is drawn in; Hot is drawn as Hover.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlStates MyControlState
		{
			get { return this.PControlState; }
			set { this.PControlState = value; }
		}

		/// <summary>
		/// The outline of the button as last drawn, for hit tests. Empty (never null) until the
		/// first draw; a replaced path is disposed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GraphicsPath MyGraphicsPath
		{
			get { return this.PGraphicsPath; }
			set
			{
				if (this.PGraphicsPath != null && this.PGraphicsPath != value)
					this.PGraphicsPath.Dispose();
				this.PGraphicsPath = (value != null) ? value : new GraphicsPath();
			}
		}

		/// <summary>The KRichToolTip components that hold a tool tip for this button.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ReadOnlyCollection<KRichToolTip> MyRichToolTipExtenders
		{
			get { return this.MyToolTipList.AsReadOnly(); }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// True when every appearance value is at its default. Subclasses add their own values.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsDefault
		{
			get
			{
				return this.PBackgroundStyle.IsDefault &&
					this.PBorderColor.ToArgb() == DefaultBorderColor.ToArgb() &&
					this.PBorderType == DefaultBorderType &&
					this.PTextStyle.IsDefault &&
					this.PForegroundImageStyle.IsDefault &&
					this.PVisualStyle == DefaultVisualStyle &&
					this.PEnableThemes &&
					this.PCursor == Cursors.Default &&
					this.PStateStyles.IsDefault;
			}
		}

		/// <summary>
		/// The name of the button; when none is set, the name it has in the designer.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public string Name
		{
			get
			{
				if (string.IsNullOrEmpty(this.PName) && this.Site != null)
					return this.Site.Name;
				return this.PName;
			}
			set { this.PName = value; }
		}

		/// <summary>The text of the button; it is kept in TextStyle.Text.</summary>
		[Category("Appearance")]
		[Description("Indicates the text displayed on the button.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Text
		{
			get { return this.PTextStyle.Text; }
			set { this.PTextStyle.Text = value; }
		}

		[Category("Appearance")]
		[Description("Indicates the cursor shown when the mouse is over the button.")]
		public Cursor Cursor
		{
			get { return this.PCursor; }
			set { this.PCursor = (value != null) ? value : Cursors.Default; }
		}
		public bool ShouldSerializeCursor()
		{
			return this.PCursor != Cursors.Default;
		}
		public void ResetCursor()
		{
			this.Cursor = Cursors.Default;
		}

		[Category("Appearance")]
		[Description("Indicates how the button is drawn.")]
		[DefaultValue(DefaultVisualStyle)]
		public EditorButtonVisualStyles VisualStyle
		{
			get { return this.PVisualStyle; }
			set
			{
				this.PVisualStyle = value;
				this.DoRefresh(this.PButtonRectangle);
			}
		}

		[Category("Appearance")]
		[Description("Indicates whether the System visual style draws with the operating system's visual styles.")]
		[DefaultValue(true)]
		public bool EnableThemes
		{
			get { return this.PEnableThemes; }
			set
			{
				this.PEnableThemes = value;
				this.DoRefresh(this.PButtonRectangle);
			}
		}

		[Category("Appearance")]
		[Description("Indicates the background of the button.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle BackgroundStyle
		{
			get { return this.PBackgroundStyle; }
			set
			{
				this.PBackgroundStyle = (value != null) ? value : new PaintStyle();
				this.PBackgroundStyle.Parent = this;
				this.DoRefresh(this.PButtonRectangle);
			}
		}
		public bool ShouldSerializeBackgroundStyle()
		{
			return !this.PBackgroundStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the colour of the button's border.")]
		public Color BorderColor
		{
			get { return this.PBorderColor; }
			set
			{
				this.PBorderColor = value;
				this.DoRefresh(this.PButtonRectangle);
			}
		}
		public bool ShouldSerializeBorderColor()
		{
			return this.PBorderColor.ToArgb() != DefaultBorderColor.ToArgb();
		}
		public void ResetBorderColor()
		{
			this.BorderColor = DefaultBorderColor;
		}

		[Category("Appearance")]
		[Description("Indicates the kind of border drawn around the button.")]
		[DefaultValue(DefaultBorderType)]
		public BorderTypes BorderType
		{
			get { return this.PBorderType; }
			set
			{
				this.PBorderType = value;
				this.DoRefresh(this.PButtonRectangle);
			}
		}

		[Category("Appearance")]
		[Description("Indicates the font, colours and layout of the button's text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextStyle TextStyle
		{
			get { return this.PTextStyle; }
			set
			{
				this.PTextStyle = (value != null) ? value : new TextStyle();
				this.PTextStyle.Parent = this;
				this.DoRefresh(this.PButtonRectangle);
			}
		}
		public bool ShouldSerializeTextStyle()
		{
			return !this.PTextStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the image drawn on the button.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ForegroundImageStyle ForegroundImageStyle
		{
			get { return this.PForegroundImageStyle; }
			set
			{
				this.PForegroundImageStyle = (value != null) ? value : new ForegroundImageStyle();
				this.PForegroundImageStyle.Parent = this;
				this.DoRefresh(this.PButtonRectangle);
			}
		}
		public bool ShouldSerializeForegroundImageStyle()
		{
			return !this.PForegroundImageStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the changes applied to the look of the button when it is disabled, hovered or pressed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonStateStyles StateStyles
		{
			get { return this.PStateStyles; }
			set
			{
				this.PStateStyles = (value != null) ? value : new EditorButtonStateStyles();
				this.PStateStyles.Parent = this;
				this.DoRefresh(this.PButtonRectangle);
			}
		}
		public bool ShouldSerializeStateStyles()
		{
			return !this.PStateStyles.IsDefault;
		}

		#endregion

		#region Drawing

		/// <summary>The state used for drawing: Hot is the same as Hover.</summary>
		private static ControlStates DrawingState(ControlStates state)
		{
			return (state == ControlStates.Hot) ? ControlStates.Hover : state;
		}

		/// <summary>
		/// Draws the standard button at MyButtonRectangle: with the System visual style the
		/// operating system's push button, otherwise the background and border of the styles
		/// changed by the state style of MyControlState; then the image and the text laid out by
		/// the TextStyle. MyGraphicsPath is set to the outline drawn.
		/// </summary>
		protected void DrawStandardButton(Graphics MyGraphics, RightToLeft MyRightToLeft)
		{
			Rectangle MyButton = this.PButtonRectangle;
			if (MyGraphics == null || MyButton.Width <= 0 || MyButton.Height <= 0)
				return;

			ControlStates MyState = DrawingState(this.PControlState);
			TextStyle MyTextStyle = (TextStyle)this.PTextStyle.Clone();
			ForegroundImageStyle MyImageStyle = (ForegroundImageStyle)this.PForegroundImageStyle.Clone();
			Rectangle MyContent;

			if (this.PVisualStyle == EditorButtonVisualStyles.System)
			{
				this.DrawSystemButtonFace(MyGraphics, MyButton, MyState);
				MyContent = Rectangle.Inflate(MyButton, -3, -3);
				if (!this.MyInnerRectangle.IsEmpty)
					MyContent = Rectangle.Intersect(MyContent, this.MyInnerRectangle);
				if (MyState == ControlStates.Disabled)
				{
					this.PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle, true);
					this.PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyImageStyle, true);
				}
				GraphicsPath MyPath = new GraphicsPath();
				MyPath.AddRectangle(MyButton);
				this.MyGraphicsPath = MyPath;
			}
			else
			{
				PaintStyle MyBackgroundStyle = (PaintStyle)this.PBackgroundStyle.Clone();
				BorderStyle MyBorder = (BorderStyle)this.MyBorderStyle.Clone();
				MyBorder.SolidColor = this.PBorderColor;
				MyBorder.PaintType = BorderPaintTypes.Solid;
				MyBorder.BorderType = this.PBorderType;

				EditorButtonStateStyle MyStateStyle = null;
				bool MyDisabled = false;
				switch (MyState)
				{
					case ControlStates.Disabled:
						MyStateStyle = this.PStateStyles.DisabledStyle;
						MyDisabled = true;
						break;
					case ControlStates.Hover:
						MyStateStyle = this.PStateStyles.HoverStyle;
						break;
					case ControlStates.Pressed:
						MyStateStyle = this.PStateStyles.PressedStyle;
						break;
				}
				if (MyStateStyle != null)
				{
					MyStateStyle.UpdateBorderStyle(MyBorder);
					MyStateStyle.UpdatePaintStyle(MyBackgroundStyle);
					MyStateStyle.UpdateTextStyle(MyTextStyle, MyDisabled);
					MyStateStyle.UpdateForegroundImageStyle(MyImageStyle, MyDisabled);
				}

				this.DrawStandardStandardButtonBackground(MyGraphics, MyButton, this.MyInnerRectangle, MyBorder, MyBackgroundStyle, MyState);
				MyContent = MyBorder.GetInnerRectangle(MyButton, this.MyInnerRectangle);
				this.MyGraphicsPath = MyBorder.GetGraphicsPath(MyButton);

				MyBackgroundStyle.Dispose();
				MyBorder.Dispose();
			}

			// A pressed button shows its content one pixel down and right.
			if (MyState == ControlStates.Pressed)
				MyContent.Offset(1, 1);

			if (MyContent.Width > 0 && MyContent.Height > 0)
			{
				GraphicsState MySaved = MyGraphics.Save();
				MyGraphics.SetClip(MyContent, CombineMode.Intersect);
				RelationItemsRectangles MyRects = MyTextStyle.CalculateTextImageItemRectangle(MyGraphics, MyTextStyle.Text,
					MyImageStyle.RealImageSize, MyContent, MyRightToLeft, MyImageStyle.ImageAlign);
				MyImageStyle.Paint(MyGraphics, MyRects.ImageRectangle, MyRightToLeft);
				MyTextStyle.PaintWithText(MyGraphics, MyRects.TextRectangle, MyRightToLeft, MyTextStyle.Text);
				MyGraphics.Restore(MySaved);
			}

			// A greyed copy made for the Disabled state belongs to this draw only.
			Image MyDrawnImage = MyImageStyle.Image;
			if (MyDrawnImage != null && MyDrawnImage != this.PForegroundImageStyle.Image &&
				MyDrawnImage != this.PStateStyles.DisabledStyle.Image && MyState == ControlStates.Disabled)
			{
				MyDrawnImage.Dispose();
			}
			MyTextStyle.Dispose();
			MyImageStyle.Dispose();
		}

		/// <summary>
		/// Paints the face of a system push button for the state, themed when EnableThemes is set
		/// and the application renders with visual styles.
		/// </summary>
		private void DrawSystemButtonFace(Graphics MyGraphics, Rectangle MyButton, ControlStates MyState)
		{
			if (this.PEnableThemes && ButtonRenderer.RenderMatchingApplicationState)
			{
				System.Windows.Forms.VisualStyles.PushButtonState MyPushState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
				switch (MyState)
				{
					case ControlStates.Disabled: MyPushState = System.Windows.Forms.VisualStyles.PushButtonState.Disabled; break;
					case ControlStates.Hover: MyPushState = System.Windows.Forms.VisualStyles.PushButtonState.Hot; break;
					case ControlStates.Pressed: MyPushState = System.Windows.Forms.VisualStyles.PushButtonState.Pressed; break;
				}
				ButtonRenderer.DrawButton(MyGraphics, MyButton, MyPushState);
			}
			else
			{
				ButtonState MyButtonState = ButtonState.Normal;
				switch (MyState)
				{
					case ControlStates.Disabled: MyButtonState = ButtonState.Inactive; break;
					case ControlStates.Pressed: MyButtonState = ButtonState.Pushed; break;
				}
				ControlPaint.DrawButton(MyGraphics, MyButton, MyButtonState);
			}
		}

		/// <summary>
		/// Paints the background and the border of a button in the button rectangle, limited to
		/// the inner rectangle when that is not empty. The background fills the border's outline;
		/// with the Office2003 / Office2007 visual styles both take the Office colours of the
		/// state, otherwise the given styles (already changed for the state by the caller).
		/// </summary>
		protected void DrawStandardStandardButtonBackground(Graphics MyGraphics, Rectangle MyButtonRectangle, Rectangle MyInnerRectangle,
			BorderStyle MyBorderStyle, PaintStyle MyBackgroundStyle, ControlStates MyControlState)
		{
			if (MyGraphics == null || MyButtonRectangle.Width <= 0 || MyButtonRectangle.Height <= 0)
				return;

			ControlStates MyState = DrawingState(MyControlState);
			// The rectangular border types fill the whole rectangle, the others only the outline.
			bool MyFillRectangle = MyBorderStyle.BorderType == BorderTypes.Flat ||
				MyBorderStyle.BorderType == BorderTypes.Rectangle ||
				MyBorderStyle.BorderType == BorderTypes.Rectangular;

			GraphicsState MySaved = MyGraphics.Save();
			try
			{
				if (!MyInnerRectangle.IsEmpty)
					MyGraphics.SetClip(MyInnerRectangle, CombineMode.Intersect);

				using (GraphicsPath MyPath = MyBorderStyle.GetGraphicsPath(MyButtonRectangle))
				{
					switch (this.PVisualStyle)
					{
						case EditorButtonVisualStyles.Office2007:
							MyBackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, MyButtonRectangle, MyPath, Office2007Schemes.Blue,
								Office2007BackgroundItem.Button, MyState, MyFillRectangle);
							MyBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, MyPath, Office2007Schemes.Blue, MyState);
							break;
						case EditorButtonVisualStyles.Office2003:
							MyBackgroundStyle.PaintOffice2003Path(MyGraphics, MyButtonRectangle, MyPath, Office2003Schemes.Office2003, MyState, MyFillRectangle);
							MyBorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null, true, Office2003BorderColors.Default);
							break;
						default:
							MyBackgroundStyle.PaintPath(MyGraphics, MyPath, MyButtonRectangle, MyFillRectangle);
							MyBorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null, false, Office2003BorderColors.Default);
							break;
					}
				}
			}
			finally
			{
				MyGraphics.Restore(MySaved);
			}
		}

		#endregion
	}

	#region State styles

	/// <summary>
	/// The Disabled, Hover and Pressed state styles of an editor button.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EditorButtonStateStyles : IRefreshable, IDefault
	{
		#region Fields and Constructor

		internal IRefreshable Parent;

		protected EditorButtonStateStyle PDisabledStyle = new EditorButtonStateStyle();
		protected EditorButtonStateStyle PHoverStyle = new EditorButtonStateStyle();
		protected EditorButtonStateStyle PPressedStyle = new EditorButtonStateStyle();

		public EditorButtonStateStyles()
		{
			this.PDisabledStyle.Parent = this;
			this.PHoverStyle.Parent = this;
			this.PPressedStyle.Parent = this;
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
			get { return this.PDisabledStyle.IsDefault && this.PHoverStyle.IsDefault && this.PPressedStyle.IsDefault; }
		}

		[Description("Indicates the Style that will be applied when Disabled.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonStateStyle DisabledStyle
		{
			get { return this.PDisabledStyle; }
			set
			{
				this.PDisabledStyle = (value != null) ? value : new EditorButtonStateStyle();
				this.PDisabledStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeDisabledStyle()
		{
			return !this.PDisabledStyle.IsDefault;
		}

		[Description("Indicates the Style that will be applied when Hover.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonStateStyle HoverStyle
		{
			get { return this.PHoverStyle; }
			set
			{
				this.PHoverStyle = (value != null) ? value : new EditorButtonStateStyle();
				this.PHoverStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeHoverStyle()
		{
			return !this.PHoverStyle.IsDefault;
		}

		[Description("Indicates the Style that will be applied when Pressed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonStateStyle PressedStyle
		{
			get { return this.PPressedStyle; }
			set
			{
				this.PPressedStyle = (value != null) ? value : new EditorButtonStateStyle();
				this.PPressedStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializePressedStyle()
		{
			return !this.PPressedStyle.IsDefault;
		}

		#endregion
	}

	/// <summary>
	/// The changes one state makes to the look of an editor button. A value left at its default
	/// (Color.Empty, null, -1, LinearGradient for the paint type, Rectangular for the border type)
	/// keeps the button's own value.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EditorButtonStateStyle : IRefreshable, IDefault
	{
		#region Fields and Constructor

		internal IRefreshable Parent;

		protected PaintTypes PBackgroundPaintType = PaintTypes.LinearGradient;
		protected Color PBackgroundSolidColor = Color.Empty;
		protected Color PBackgroundGradientStartColor = Color.Empty;
		protected Color PBackgroundGradientEndColor = Color.Empty;
		protected float PBackgroundGradientAngle = -1;
		protected GradientBlendCollection PBackgroundGradientBlend = new GradientBlendCollection();
		protected Color PBorderColor = Color.Empty;
		protected BorderTypes PBorderType = BorderTypes.Rectangular;
		protected Image PImage = null;
		protected Font PTextFont = null;
		protected Color PTextForeColor = Color.Empty;
		protected Color PTextBackColor = Color.Empty;

		public EditorButtonStateStyle()
		{
			this.PBackgroundGradientBlend.Changed = new EventHandler(this.GradientBlend_Changed);
		}

		private void GradientBlend_Changed(object sender, EventArgs e)
		{
			this.DoRefresh();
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
				return this.PBackgroundPaintType == PaintTypes.LinearGradient &&
					this.PBackgroundSolidColor.IsEmpty &&
					this.PBackgroundGradientStartColor.IsEmpty &&
					this.PBackgroundGradientEndColor.IsEmpty &&
					this.PBackgroundGradientAngle == -1 &&
					this.PBackgroundGradientBlend.Count == 0 &&
					this.PBorderColor.IsEmpty &&
					this.PBorderType == BorderTypes.Rectangular &&
					this.PImage == null &&
					this.PTextFont == null &&
					this.PTextForeColor.IsEmpty &&
					this.PTextBackColor.IsEmpty;
			}
		}

		[Description("Indicates the type of painting of the background; LinearGradient keeps the button's own.")]
		[DefaultValue(PaintTypes.LinearGradient)]
		public PaintTypes BackgroundPaintType
		{
			get { return this.PBackgroundPaintType; }
			set { this.PBackgroundPaintType = value; this.DoRefresh(); }
		}

		[Description("Indicates the Solid color of the background.")]
		public Color BackgroundSolidColor
		{
			get { return this.PBackgroundSolidColor; }
			set { this.PBackgroundSolidColor = value; this.DoRefresh(); }
		}
		public bool ShouldSerializeBackgroundSolidColor()
		{
			return !this.PBackgroundSolidColor.IsEmpty;
		}
		public void ResetBackgroundSolidColor()
		{
			this.BackgroundSolidColor = Color.Empty;
		}

		[Description("Indicates the Start color of the background gradient.")]
		public Color BackgroundGradientStartColor
		{
			get { return this.PBackgroundGradientStartColor; }
			set { this.PBackgroundGradientStartColor = value; this.DoRefresh(); }
		}
		public bool ShouldSerializeBackgroundGradientStartColor()
		{
			return !this.PBackgroundGradientStartColor.IsEmpty;
		}
		public void ResetBackgroundGradientStartColor()
		{
			this.BackgroundGradientStartColor = Color.Empty;
		}

		[Description("Indicates the End color of the background gradient.")]
		public Color BackgroundGradientEndColor
		{
			get { return this.PBackgroundGradientEndColor; }
			set { this.PBackgroundGradientEndColor = value; this.DoRefresh(); }
		}
		public bool ShouldSerializeBackgroundGradientEndColor()
		{
			return !this.PBackgroundGradientEndColor.IsEmpty;
		}
		public void ResetBackgroundGradientEndColor()
		{
			this.BackgroundGradientEndColor = Color.Empty;
		}

		[Description("Indicates the Angle of the background gradient; -1 keeps the button's own.")]
		[DefaultValue((float)(-1))]
		[Editor("Draterio.Windows.Forms.v1.Common.GradientAngleUITypeEditor", typeof(UITypeEditor))]
		public float BackgroundGradientAngle
		{
			get { return this.PBackgroundGradientAngle; }
			set { this.PBackgroundGradientAngle = value; this.DoRefresh(); }
		}

		[Description("Indicates the Blend Factor and Positions of the background gradient.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientBlendCollection BackgroundGradientBlend
		{
			get { return this.PBackgroundGradientBlend; }
		}
		public bool ShouldSerializeBackgroundGradientBlend()
		{
			return this.PBackgroundGradientBlend.Count > 0;
		}
		public void ResetBackgroundGradientBlend()
		{
			this.PBackgroundGradientBlend.Clear();
		}

		[Description("Indicates the color of the border.")]
		public Color BorderColor
		{
			get { return this.PBorderColor; }
			set { this.PBorderColor = value; this.DoRefresh(); }
		}
		public bool ShouldSerializeBorderColor()
		{
			return !this.PBorderColor.IsEmpty;
		}
		public void ResetBorderColor()
		{
			this.BorderColor = Color.Empty;
		}

		[Description("Indicates the BorderType of the border; Rectangular keeps the button's own.")]
		[DefaultValue(BorderTypes.Rectangular)]
		public BorderTypes BorderType
		{
			get { return this.PBorderType; }
			set { this.PBorderType = value; this.DoRefresh(); }
		}

		[Description("Indicates the Image to be drawn.")]
		[DefaultValue(null)]
		public Image Image
		{
			get { return this.PImage; }
			set { this.PImage = value; this.DoRefresh(); }
		}

		[Description("Indicates the Font of the Text to be drawn.")]
		[DefaultValue(null)]
		public Font TextFont
		{
			get { return this.PTextFont; }
			set { this.PTextFont = value; this.DoRefresh(); }
		}

		[Description("Indicates the Color of the Text to be drawn.")]
		public Color TextForeColor
		{
			get { return this.PTextForeColor; }
			set { this.PTextForeColor = value; this.DoRefresh(); }
		}
		public bool ShouldSerializeTextForeColor()
		{
			return !this.PTextForeColor.IsEmpty;
		}
		public void ResetTextForeColor()
		{
			this.TextForeColor = Color.Empty;
		}

		[Description("Indicates the Color of the drop shadow of the Text to be drawn.")]
		public Color TextBackColor
		{
			get { return this.PTextBackColor; }
			set { this.PTextBackColor = value; this.DoRefresh(); }
		}
		public bool ShouldSerializeTextBackColor()
		{
			return !this.PTextBackColor.IsEmpty;
		}
		public void ResetTextBackColor()
		{
			this.TextBackColor = Color.Empty;
		}

		#endregion

		#region Update methods

		/// <summary>Applies the background values of this state onto a paint style.</summary>
		public void UpdatePaintStyle(PaintStyle MyPaintStyle)
		{
			if (!this.PBackgroundSolidColor.IsEmpty)
				MyPaintStyle.SolidColor = this.PBackgroundSolidColor;
			if (!this.PBackgroundGradientStartColor.IsEmpty)
				MyPaintStyle.GradientStartColor = this.PBackgroundGradientStartColor;
			if (!this.PBackgroundGradientEndColor.IsEmpty)
				MyPaintStyle.GradientEndColor = this.PBackgroundGradientEndColor;
			if (this.PBackgroundGradientAngle != -1)
				MyPaintStyle.GradientAngle = this.PBackgroundGradientAngle;
			if (this.PBackgroundGradientBlend.Count > 0)
			{
				MyPaintStyle.GradientBlend.Clear();
				foreach (GradientBlend MyBlend in this.PBackgroundGradientBlend)
				{
					GradientBlend MyCopy = new GradientBlend();
					MyCopy.Factor = MyBlend.Factor;
					MyCopy.Position = MyBlend.Position;
					MyPaintStyle.GradientBlend.Add(MyCopy);
				}
			}
			if (this.PBackgroundPaintType != PaintTypes.LinearGradient)
				MyPaintStyle.PaintType = this.PBackgroundPaintType;
		}

		/// <summary>Applies the border values of this state onto a border style.</summary>
		public void UpdateBorderStyle(BorderStyle MyBorderStyle)
		{
			if (!this.PBorderColor.IsEmpty)
			{
				MyBorderStyle.SolidColor = this.PBorderColor;
				MyBorderStyle.PaintType = BorderPaintTypes.Solid;
			}
			if (this.PBorderType != BorderTypes.Rectangular)
				MyBorderStyle.BorderType = this.PBorderType;
		}

		public void UpdateTextStyle(TextStyle MyTextStyle)
		{
			this.UpdateTextStyle(MyTextStyle, false);
		}

		/// <summary>
		/// Applies the text values of this state onto a text style. With Disabled, colours this
		/// state leaves unset become the system's disabled text colours.
		/// </summary>
		public void UpdateTextStyle(TextStyle MyTextStyle, bool Disabled)
		{
			if (this.PTextFont != null)
				MyTextStyle.Font = this.PTextFont;
			if (!this.PTextForeColor.IsEmpty)
				MyTextStyle.ForeColor = this.PTextForeColor;
			else if (Disabled)
				MyTextStyle.ForeColor = SystemColors.GrayText;
			if (!this.PTextBackColor.IsEmpty)
				MyTextStyle.BackColor = this.PTextBackColor;
			else if (Disabled && MyTextStyle.BackColor.A != 0)
				MyTextStyle.BackColor = SystemColors.ControlLightLight;
		}

		public void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle)
		{
			this.UpdateForegroundImageStyle(MyForegroundImageStyle, false);
		}

		/// <summary>
		/// Applies the image of this state onto an image style. With Disabled and no image of its
		/// own, the style's image is replaced by a greyed copy.
		/// </summary>
		public void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle, bool Disabled)
		{
			if (this.PImage != null)
			{
				MyForegroundImageStyle.Image = this.PImage;
			}
			else if (Disabled && MyForegroundImageStyle.Image != null)
			{
				Image MyImage = MyForegroundImageStyle.Image;
				Bitmap MyGrey = new Bitmap(MyImage.Width, MyImage.Height);
				using (Graphics MyGraphics = Graphics.FromImage(MyGrey))
				{
					ControlPaint.DrawImageDisabled(MyGraphics, MyImage, 0, 0, Color.Transparent);
				}
				MyForegroundImageStyle.Image = MyGrey;
			}
		}

		#endregion
	}

	#endregion
}
