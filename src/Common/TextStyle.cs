/*
 * The text part of the library's styles. A TextStyle holds the font, the colours, the alignment,
 * the indents and the text/image relation of a piece of text, and does two jobs with them:
 * CalculateTextImageItemRectangle splits an area between an image and a text (beside, above or
 * over each other, as TextImageRelation says, mirrored for RightToLeft), and PaintWithText draws
 * a text aligned in a rectangle, less the indents, wrapped and ended with an ellipsis when it does
 * not fit, over a one-pixel drop shadow in BackColor when BackColor is not transparent. The file also holds Indent (the four indents) and
 * RelationItemsRectangles (the two rectangles a layout returns).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	#region RelationItemsRectangles

	/// <summary>
	/// The result of a text/image layout: where the image goes and the rectangle the text is
	/// painted in (with PaintWithText of the same TextStyle).
	/// </summary>
	public struct RelationItemsRectangles
	{
		private Rectangle PImageRectangle;
		private Rectangle PTextRectangle;

		public RelationItemsRectangles(Rectangle imageRectangle, Rectangle textRectangle)
		{
			PImageRectangle = imageRectangle;
			PTextRectangle = textRectangle;
		}

		/// <summary>The rectangle of the image, exactly the image's size (empty when there is no image).</summary>
		public Rectangle ImageRectangle
		{
			get { return PImageRectangle; }
		}

		/// <summary>The rectangle to paint the text in; PaintWithText aligns the text inside it.</summary>
		public Rectangle TextRectangle
		{
			get { return PTextRectangle; }
		}
	}

	#endregion

	#region Indent

	/// <summary>
	/// The space kept free between a rectangle's edges and the text painted in it. Left and Right
	/// are swapped when the text is painted right to left.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Indent : IDefault
	{
		#region Fields

		protected int PLeft = 0;
		protected int PTop = 0;
		protected int PRight = 0;
		protected int PBottom = 0;

		[NonSerialized]
		private IRefreshable PParent;

		#endregion

		#region Constructor

		public Indent()
		{
		}

		public Indent(int left, int top, int right, int bottom)
		{
			PLeft = left;
			PTop = top;
			PRight = right;
			PBottom = bottom;
		}

		#endregion

		#region Properties

		/// <summary>The owner that repaints when an indent changes.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IRefreshable Parent
		{
			get { return PParent; }
			set { PParent = value; }
		}

		[Browsable(false)]
		public bool IsDefault
		{
			get { return (PLeft == 0) && (PTop == 0) && (PRight == 0) && (PBottom == 0); }
		}

		[Category("Layout")]
		[Description("Indicates the space between the left edge and the text.")]
		[DefaultValue(0)]
		public int Left
		{
			get { return PLeft; }
			set
			{
				PLeft = value;
				DoRefresh();
			}
		}

		[Category("Layout")]
		[Description("Indicates the space between the top edge and the text.")]
		[DefaultValue(0)]
		public int Top
		{
			get { return PTop; }
			set
			{
				PTop = value;
				DoRefresh();
			}
		}

		[Category("Layout")]
		[Description("Indicates the space between the right edge and the text.")]
		[DefaultValue(0)]
		public int Right
		{
			get { return PRight; }
			set
			{
				PRight = value;
				DoRefresh();
			}
		}

		[Category("Layout")]
		[Description("Indicates the space between the bottom edge and the text.")]
		[DefaultValue(0)]
		public int Bottom
		{
			get { return PBottom; }
			set
			{
				PBottom = value;
				DoRefresh();
			}
		}

		#endregion

		#region Methods

		private void DoRefresh()
		{
			if (PParent != null)
			{
				PParent.DoRefresh();
			}
		}

		/// <summary>A copy with the same four values and no parent.</summary>
		public Indent Clone()
		{
			return new Indent(PLeft, PTop, PRight, PBottom);
		}

		/// <summary>
		/// The rectangle less the indents; Left and Right are swapped for right to left. Width and
		/// height do not go below zero.
		/// </summary>
		internal Rectangle Deflate(Rectangle rectangle, RightToLeft rightToLeft)
		{
			int MyLeft = (rightToLeft == RightToLeft.Yes) ? PRight : PLeft;
			int MyRight = (rightToLeft == RightToLeft.Yes) ? PLeft : PRight;
			return new Rectangle(rectangle.Left + MyLeft,
				rectangle.Top + PTop,
				Math.Max(0, rectangle.Width - MyLeft - MyRight),
				Math.Max(0, rectangle.Height - PTop - PBottom));
		}

		public override string ToString()
		{
			return String.Format("{0}; {1}; {2}; {3}", PLeft, PTop, PRight, PBottom);
		}

		#endregion
	}

	#endregion

	#region TextStyle

	/// <summary>
	/// How a text is laid out next to an image and painted: font, colours, alignment, indents and
	/// text/image relation.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TextStyle : IRefreshable, IDefault, IDisposable, ICloneable
	{
		#region Constants and defaults

		/// <summary>Pixels between the image and the text when both are present.</summary>
		internal const int ImageTextGap = 2;

		private const ContentAlignment DefaultTextAlign = ContentAlignment.MiddleLeft;
		private const TextImageRelation DefaultTextImageRelation = TextImageRelation.ImageBeforeText;

		private static Color DefaultForeColor
		{
			get { return SystemColors.ControlText; }
		}

		private static Color DefaultBackColor
		{
			get { return Color.Transparent; }
		}

		private static Font DefaultFont
		{
			get { return Control.DefaultFont; }
		}

		#endregion

		#region Fields

		protected Font PFont = DefaultFont;
		protected Color PForeColor = DefaultForeColor;
		protected Color PBackColor = DefaultBackColor;
		protected string PText = string.Empty;
		protected ContentAlignment PTextAlign = DefaultTextAlign;
		protected TextImageRelation PTextImageRelation = DefaultTextImageRelation;
		protected Indent PTextIndent = new Indent();

		[NonSerialized]
		private IRefreshable PParent;

		// The StringFormat of the last paint or measure, kept while its settings do not change.
		[NonSerialized]
		private StringFormat PStringFormat;
		[NonSerialized]
		private ContentAlignment PStringFormatAlign;
		[NonSerialized]
		private bool PStringFormatRightToLeft;
		[NonSerialized]
		private bool PStringFormatLineLimit;

		#endregion

		#region Constructor - Destructor

		public TextStyle()
		{
			PTextIndent.Parent = this;
		}

		/// <summary>
		/// Releases the StringFormat the style keeps between paints and detaches it from its parent.
		/// The Font is shared with the style it was cloned from (or with the caller that set it),
		/// so it is not disposed.
		/// </summary>
		public void Dispose()
		{
			if (PStringFormat != null)
			{
				PStringFormat.Dispose();
				PStringFormat = null;
			}
			PParent = null;
		}

		/// <summary>
		/// A copy with the same values and its own Indent, without parent. The Font object is
		/// shared: fonts are immutable.
		/// </summary>
		public object Clone()
		{
			TextStyle MyClone = new TextStyle();
			MyClone.PFont = PFont;
			MyClone.PForeColor = PForeColor;
			MyClone.PBackColor = PBackColor;
			MyClone.PText = PText;
			MyClone.PTextAlign = PTextAlign;
			MyClone.PTextImageRelation = PTextImageRelation;
			MyClone.PTextIndent = PTextIndent.Clone();
			MyClone.PTextIndent.Parent = MyClone;
			return MyClone;
		}

		#endregion

		#region Refresher Implementation

		public void DoRefresh()
		{
			if (PParent != null)
			{
				PParent.DoRefresh();
			}
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (PParent != null)
			{
				PParent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		#region Properties

		/// <summary>The owner that repaints when the style changes.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IRefreshable Parent
		{
			get { return PParent; }
			set { PParent = value; }
		}

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return (!ShouldSerializeFont()) &&
					(PForeColor == DefaultForeColor) &&
					(PBackColor == DefaultBackColor) &&
					(PText.Length == 0) &&
					(PTextAlign == DefaultTextAlign) &&
					(PTextImageRelation == DefaultTextImageRelation) &&
					PTextIndent.IsDefault;
			}
		}

		[Category("Appearance")]
		[Description("Indicates the Font of the text to be drawn.")]
		public Font Font
		{
			get { return PFont; }
			set
			{
				PFont = (value != null) ? value : DefaultFont;
				DoRefresh();
			}
		}
		public bool ShouldSerializeFont()
		{
			return !PFont.Equals(DefaultFont);
		}
		public void ResetFont()
		{
			Font = DefaultFont;
		}

		[Category("Appearance")]
		[Description("Indicates the Color of the text to be drawn.")]
		public Color ForeColor
		{
			get { return PForeColor; }
			set
			{
				PForeColor = value;
				DoRefresh();
			}
		}
		public bool ShouldSerializeForeColor()
		{
			return PForeColor != DefaultForeColor;
		}
		public void ResetForeColor()
		{
			ForeColor = DefaultForeColor;
		}

		[Category("Appearance")]
		[Description("Indicates the Color of the one pixel drop shadow drawn under the text; Transparent draws no shadow.")]
		public Color BackColor
		{
			get { return PBackColor; }
			set
			{
				PBackColor = value;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBackColor()
		{
			return PBackColor != DefaultBackColor;
		}
		public void ResetBackColor()
		{
			BackColor = DefaultBackColor;
		}

		[Category("Appearance")]
		[Description("Indicates the text of the element that owns the style.")]
		[DefaultValue("")]
		public string Text
		{
			get { return PText; }
			set
			{
				PText = (value != null) ? value : string.Empty;
				DoRefresh();
			}
		}

		[Category("Appearance")]
		[Description("Indicates the alignment of the text in its rectangle.")]
		[DefaultValue(DefaultTextAlign)]
		public ContentAlignment TextAlign
		{
			get { return PTextAlign; }
			set
			{
				PTextAlign = value;
				DoRefresh();
			}
		}

		[Category("Appearance")]
		[Description("Indicates where the text is placed relative to the image.")]
		[DefaultValue(DefaultTextImageRelation)]
		public TextImageRelation TextImageRelation
		{
			get { return PTextImageRelation; }
			set
			{
				PTextImageRelation = value;
				DoRefresh();
			}
		}

		[Category("Appearance")]
		[Description("Indicates the space kept free between the edges of the rectangle and the text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Indent TextIndent
		{
			get { return PTextIndent; }
		}
		public bool ShouldSerializeTextIndent()
		{
			return !PTextIndent.IsDefault;
		}
		public void ResetTextIndent()
		{
			PTextIndent.Left = 0;
			PTextIndent.Top = 0;
			PTextIndent.Right = 0;
			PTextIndent.Bottom = 0;
		}

		#endregion

		#region Painting

		/// <summary>
		/// Paints the text in the rectangle less TextIndent, aligned by TextAlign (mirrored for right
		/// to left), in Font and ForeColor. The text wraps at words; the last line that fits whole
		/// ends with an ellipsis when text remains. When BackColor is not transparent, the
		/// text is first drawn one pixel down and right in BackColor, as a drop shadow.
		/// </summary>
		public void PaintWithText(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft, string MyText)
		{
			if (MyGraphics == null || string.IsNullOrEmpty(MyText))
			{
				return;
			}

			Rectangle MyTextRectangle = PTextIndent.Deflate(MyRectangle, MyRightToLeft);
			if (MyTextRectangle.Width <= 0 || MyTextRectangle.Height <= 0)
			{
				return;
			}

			// Whole lines only, unless not even one line fits (then the clipped line is better than nothing).
			StringFormat MyFormat = GetStringFormat(MyRightToLeft, MyTextRectangle.Height >= PFont.GetHeight(MyGraphics));

			if (PBackColor.A != 0)
			{
				using (SolidBrush MyShadowBrush = new SolidBrush(PBackColor))
				{
					RectangleF MyShadowRectangle = new RectangleF(MyTextRectangle.X + 1, MyTextRectangle.Y + 1, MyTextRectangle.Width, MyTextRectangle.Height);
					MyGraphics.DrawString(MyText, PFont, MyShadowBrush, MyShadowRectangle, MyFormat);
				}
			}

			using (SolidBrush MyTextBrush = new SolidBrush(PForeColor))
			{
				MyGraphics.DrawString(MyText, PFont, MyTextBrush, MyTextRectangle, MyFormat);
			}
		}

		#endregion

		#region Layout

		/// <summary>
		/// Splits the area between an image of the given size and the text, by TextImageRelation:
		/// <list type="bullet">
		/// <item>Overlay: the image is aligned in the whole area by imageAlign; the text gets the whole area.</item>
		/// <item>ImageBeforeText / TextBeforeImage: image and text side by side (the image first in
		/// reading order, so on the right for right to left). ImageAboveText / TextAboveImage: the same
		/// on the vertical axis.</item>
		/// </list>
		/// In the side-by-side and stacked cases, an image aligned to its own outer edge (Left for
		/// ImageBeforeText, Right for TextBeforeImage, Top for ImageAboveText, Bottom for TextAboveImage)
		/// stays at that edge and the text rectangle is the rest of the area. Otherwise image and text
		/// stay together as one block, placed along the axis by the text alignment, and the text
		/// rectangle is just as long as the text needs. Across the axis the image is aligned by
		/// imageAlign and the text rectangle spans the area (PaintWithText aligns the text in it).
		/// The text size includes TextIndent. Without text the image is aligned in the whole area;
		/// without image the text rectangle is the area.
		/// </summary>
		public RelationItemsRectangles CalculateTextImageItemRectangle(Graphics MyGraphics, string MyText, Size MyImageSize, Rectangle MyArea, RightToLeft MyRightToLeft, ContentAlignment MyImageAlign)
		{
			bool MyHasImage = (MyImageSize.Width > 0) && (MyImageSize.Height > 0);
			bool MyHasText = !string.IsNullOrEmpty(MyText);

			if (!MyHasImage)
			{
				return new RelationItemsRectangles(new Rectangle(MyArea.Location, Size.Empty), MyArea);
			}

			if (!MyHasText || PTextImageRelation == TextImageRelation.Overlay)
			{
				return new RelationItemsRectangles(ForegroundImageStyle.AlignImage(MyImageSize, MyArea, MyImageAlign, MyRightToLeft), MyArea);
			}

			// Lay out left to right, then mirror the result for right to left.
			Rectangle MyImageRectangle;
			Rectangle MyTextRectangle;
			bool MyHorizontal = (PTextImageRelation == TextImageRelation.ImageBeforeText) || (PTextImageRelation == TextImageRelation.TextBeforeImage);
			bool MyImageFirst = (PTextImageRelation == TextImageRelation.ImageBeforeText) || (PTextImageRelation == TextImageRelation.ImageAboveText);

			if (MyHorizontal)
			{
				int MyAvailable = Math.Max(0, MyArea.Width - MyImageSize.Width - ImageTextGap);
				int MyIndents = PTextIndent.Left + PTextIndent.Right;
				int MyTextHeight = Math.Max(0, MyArea.Height - PTextIndent.Top - PTextIndent.Bottom);
				Size MyMeasured = MeasureText(MyGraphics, MyText, Math.Max(1, MyAvailable - MyIndents), MyTextHeight, MyRightToLeft);
				int MySlot = Math.Min(MyAvailable, MyMeasured.Width + MyIndents);

				int MyImageY = AlignOffset(MyArea.Top, MyArea.Height, MyImageSize.Height, VerticalPart(MyImageAlign));
				int MyImageHorizontal = HorizontalPart(MyImageAlign);

				if (MyImageFirst && MyImageHorizontal == 0)
				{
					MyImageRectangle = new Rectangle(MyArea.Left, MyImageY, MyImageSize.Width, MyImageSize.Height);
					MyTextRectangle = new Rectangle(MyImageRectangle.Right + ImageTextGap, MyArea.Top, MyAvailable, MyArea.Height);
				}
				else if (!MyImageFirst && MyImageHorizontal == 2)
				{
					MyImageRectangle = new Rectangle(MyArea.Right - MyImageSize.Width, MyImageY, MyImageSize.Width, MyImageSize.Height);
					MyTextRectangle = new Rectangle(MyArea.Left, MyArea.Top, MyAvailable, MyArea.Height);
				}
				else
				{
					int MyBlock = MyImageSize.Width + ImageTextGap + MySlot;
					int MyBlockX = AlignOffset(MyArea.Left, MyArea.Width, MyBlock, HorizontalPart(PTextAlign));
					if (MyImageFirst)
					{
						MyImageRectangle = new Rectangle(MyBlockX, MyImageY, MyImageSize.Width, MyImageSize.Height);
						MyTextRectangle = new Rectangle(MyImageRectangle.Right + ImageTextGap, MyArea.Top, MySlot, MyArea.Height);
					}
					else
					{
						MyTextRectangle = new Rectangle(MyBlockX, MyArea.Top, MySlot, MyArea.Height);
						MyImageRectangle = new Rectangle(MyTextRectangle.Right + ImageTextGap, MyImageY, MyImageSize.Width, MyImageSize.Height);
					}
				}
			}
			else
			{
				int MyAvailable = Math.Max(0, MyArea.Height - MyImageSize.Height - ImageTextGap);
				int MyIndents = PTextIndent.Top + PTextIndent.Bottom;
				int MyTextWidth = Math.Max(1, MyArea.Width - PTextIndent.Left - PTextIndent.Right);
				Size MyMeasured = MeasureText(MyGraphics, MyText, MyTextWidth, Math.Max(0, MyAvailable - MyIndents), MyRightToLeft);
				int MySlot = Math.Min(MyAvailable, MyMeasured.Height + MyIndents);

				int MyImageX = AlignOffset(MyArea.Left, MyArea.Width, MyImageSize.Width, HorizontalPart(MyImageAlign));
				int MyImageVertical = VerticalPart(MyImageAlign);

				if (MyImageFirst && MyImageVertical == 0)
				{
					MyImageRectangle = new Rectangle(MyImageX, MyArea.Top, MyImageSize.Width, MyImageSize.Height);
					MyTextRectangle = new Rectangle(MyArea.Left, MyImageRectangle.Bottom + ImageTextGap, MyArea.Width, MyAvailable);
				}
				else if (!MyImageFirst && MyImageVertical == 2)
				{
					MyImageRectangle = new Rectangle(MyImageX, MyArea.Bottom - MyImageSize.Height, MyImageSize.Width, MyImageSize.Height);
					MyTextRectangle = new Rectangle(MyArea.Left, MyArea.Top, MyArea.Width, MyAvailable);
				}
				else
				{
					int MyBlock = MyImageSize.Height + ImageTextGap + MySlot;
					int MyBlockY = AlignOffset(MyArea.Top, MyArea.Height, MyBlock, VerticalPart(PTextAlign));
					if (MyImageFirst)
					{
						MyImageRectangle = new Rectangle(MyImageX, MyBlockY, MyImageSize.Width, MyImageSize.Height);
						MyTextRectangle = new Rectangle(MyArea.Left, MyImageRectangle.Bottom + ImageTextGap, MyArea.Width, MySlot);
					}
					else
					{
						MyTextRectangle = new Rectangle(MyArea.Left, MyBlockY, MyArea.Width, MySlot);
						MyImageRectangle = new Rectangle(MyImageX, MyTextRectangle.Bottom + ImageTextGap, MyImageSize.Width, MyImageSize.Height);
					}
				}
			}

			if (MyRightToLeft == RightToLeft.Yes)
			{
				MyImageRectangle = MirrorRectangle(MyImageRectangle, MyArea);
				MyTextRectangle = MirrorRectangle(MyTextRectangle, MyArea);
			}

			return new RelationItemsRectangles(MyImageRectangle, MyTextRectangle);
		}

		/// <summary>
		/// The size that the style's own Text (on one line, plus TextIndent) and an image of the
		/// given size take together, placed by TextImageRelation with the same gap as the layout.
		/// </summary>
		public Size CalculateTextImageContentSize(Graphics MyGraphics, Size MyImageSize, RightToLeft MyRightToLeft)
		{
			bool MyHasImage = (MyImageSize.Width > 0) && (MyImageSize.Height > 0);
			Size MyTextSize = Size.Empty;
			if (PText.Length > 0)
			{
				Size MyMeasured = MeasureText(MyGraphics, PText, Int32.MaxValue, 0, MyRightToLeft);
				MyTextSize = new Size(MyMeasured.Width + PTextIndent.Left + PTextIndent.Right,
					MyMeasured.Height + PTextIndent.Top + PTextIndent.Bottom);
			}

			if (!MyHasImage)
			{
				return MyTextSize;
			}
			if (MyTextSize.IsEmpty)
			{
				return MyImageSize;
			}

			switch (PTextImageRelation)
			{
				case TextImageRelation.ImageBeforeText:
				case TextImageRelation.TextBeforeImage:
					return new Size(MyImageSize.Width + ImageTextGap + MyTextSize.Width, Math.Max(MyImageSize.Height, MyTextSize.Height));
				case TextImageRelation.ImageAboveText:
				case TextImageRelation.TextAboveImage:
					return new Size(Math.Max(MyImageSize.Width, MyTextSize.Width), MyImageSize.Height + ImageTextGap + MyTextSize.Height);
				default:
					return new Size(Math.Max(MyImageSize.Width, MyTextSize.Width), Math.Max(MyImageSize.Height, MyTextSize.Height));
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The size of the text in Font, rounded up. When MyHeight holds two lines the text is
		/// wrapped at MyMaxWidth and measured in MyHeight (whole lines); otherwise it is measured on
		/// one line, which PaintWithText then trims if it is too long.
		/// </summary>
		private Size MeasureText(Graphics MyGraphics, string MyText, int MyMaxWidth, int MyHeight, RightToLeft MyRightToLeft)
		{
			bool MySingleLine = MyHeight < 2 * PFont.GetHeight(MyGraphics);
			StringFormat MyFormat = GetStringFormat(MyRightToLeft, true);
			SizeF MySize;
			if (MySingleLine)
			{
				MySize = MyGraphics.MeasureString(MyText, PFont, new PointF(0, 0), MyFormat);
			}
			else
			{
				MySize = MyGraphics.MeasureString(MyText, PFont, new SizeF(MyMaxWidth, MyHeight), MyFormat);
			}
			// One pixel more, so that the same text painted in a rectangle of this size does not
			// wrap or trim by rounding.
			return new Size((int)Math.Ceiling(MySize.Width) + 1, (int)Math.Ceiling(MySize.Height));
		}

		private StringFormat GetStringFormat(RightToLeft MyRightToLeft, bool MyLineLimit)
		{
			bool MyRtl = (MyRightToLeft == RightToLeft.Yes);
			if (PStringFormat != null &&
				PStringFormatAlign == PTextAlign &&
				PStringFormatRightToLeft == MyRtl &&
				PStringFormatLineLimit == MyLineLimit)
			{
				return PStringFormat;
			}

			if (PStringFormat != null)
			{
				PStringFormat.Dispose();
			}

			StringFormat MyFormat = new StringFormat(StringFormat.GenericDefault);
			// With DirectionRightToLeft, Near is the right edge: the alignment mirrors by itself.
			MyFormat.Alignment = ToStringAlignment(HorizontalPart(PTextAlign));
			MyFormat.LineAlignment = ToStringAlignment(VerticalPart(PTextAlign));
			MyFormat.Trimming = StringTrimming.EllipsisCharacter;
			MyFormat.HotkeyPrefix = HotkeyPrefix.None;
			StringFormatFlags MyFlags = MyFormat.FormatFlags;
			if (MyRtl)
			{
				MyFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			// No NoWrap: a too long single line is trimmed as the last line of a wrapped text, which
			// GDI+ and libgdiplus both do (libgdiplus does not trim NoWrap text).
			if (MyLineLimit)
			{
				MyFlags |= StringFormatFlags.LineLimit;
			}
			MyFormat.FormatFlags = MyFlags;

			PStringFormat = MyFormat;
			PStringFormatAlign = PTextAlign;
			PStringFormatRightToLeft = MyRtl;
			PStringFormatLineLimit = MyLineLimit;
			return MyFormat;
		}

		private static StringAlignment ToStringAlignment(int MyPart)
		{
			switch (MyPart)
			{
				case 0: return StringAlignment.Near;
				case 1: return StringAlignment.Center;
				default: return StringAlignment.Far;
			}
		}

		/// <summary>0 for Left, 1 for Center, 2 for Right.</summary>
		internal static int HorizontalPart(ContentAlignment MyAlign)
		{
			switch (MyAlign)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return 1;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return 2;
				default:
					return 0;
			}
		}

		/// <summary>0 for Top, 1 for Middle, 2 for Bottom.</summary>
		internal static int VerticalPart(ContentAlignment MyAlign)
		{
			switch (MyAlign)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return 1;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return 2;
				default:
					return 0;
			}
		}

		/// <summary>Start of a length placed at the start (0), centre (1) or end (2) of a span.</summary>
		internal static int AlignOffset(int MyStart, int MySpan, int MyLength, int MyPart)
		{
			switch (MyPart)
			{
				case 1: return MyStart + (MySpan - MyLength) / 2;
				case 2: return MyStart + MySpan - MyLength;
				default: return MyStart;
			}
		}

		/// <summary>The rectangle reflected left to right inside the area.</summary>
		internal static Rectangle MirrorRectangle(Rectangle MyRectangle, Rectangle MyArea)
		{
			return new Rectangle(MyArea.Left + MyArea.Right - MyRectangle.Right, MyRectangle.Top, MyRectangle.Width, MyRectangle.Height);
		}

		#endregion
	}

	#endregion
}
